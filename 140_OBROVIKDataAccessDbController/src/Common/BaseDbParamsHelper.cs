using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;

namespace OBROVIK.DataAccess.DbController.Common
{
    /// <summary>
    /// Base of the parameter helpers: expands a list placeholder of a query (as in
    /// <c>IN (@ids)</c>) into one parameter per value.
    /// </summary>
    public class BaseDbParamsHelper
    {
        private static readonly Regex ExecuteBlockHeader = new Regex(@"^\s*EXECUTE\s+BLOCK\s*\(", RegexOptions.IgnoreCase);

        /// <summary>
        /// Replaces <paramref name="listParamName"/> in <paramref name="query"/> with the names
        /// <c>@name0, @name1, ...</c> (and <c>:name</c> inside a Firebird EXECUTE BLOCK body with
        /// <c>:name0, :name1, ...</c>) and creates one parameter per value after
        /// <paramref name="firstParams"/>. An empty list becomes NULL, so <c>IN (NULL)</c>
        /// matches no row.
        /// </summary>
        public static IDbDataParameterForList CreateListParams(IDbController dbController, object[] values, string listParamName, string query, IEnumerable<IDbDataParameter> firstParams = null)
        {
            return CreateListParams(dbController, values, listParamName, query, firstParams, null);
        }

        /// <summary>
        /// The same, for Firebird, with the SQL type the values are declared with in an EXECUTE
        /// BLOCK header given (e.g. INTEGER for ids passed as text).
        /// </summary>
        public static IDbDataParameterForList CreateListParamsFirebird(IDbController dbController, string[] values, string listParamName, string query, string sqlType)
        {
            return CreateListParams(dbController, values, listParamName, query, null, sqlType);
        }

        private static IDbDataParameterForList CreateListParams(IDbController dbController, object[] values, string listParamName, string query, IEnumerable<IDbDataParameter> firstParams, string sqlType)
        {
            if (dbController == null)
            {
                throw new ArgumentNullException(nameof(dbController));
            }

            var name = (listParamName ?? throw new ArgumentNullException(nameof(listParamName))).TrimStart('@', ':');
            var items = values ?? new object[0];
            var parameters = new List<IDbDataParameter>();
            if (firstParams != null)
            {
                parameters.AddRange(firstParams.Where(p => p != null));
            }

            var names = new List<string>();
            for (var i = 0; i < items.Length; i++)
            {
                names.Add(name + i);
                parameters.Add(dbController.CreateParameter(name + i, items[i]));
            }

            var expanded = query ?? string.Empty;
            var atPattern = new Regex("@" + Regex.Escape(name) + @"(?!\w)");
            var colonPattern = new Regex("(?<![:\\w]):" + Regex.Escape(name) + @"(?!\w)");

            if (ExecuteBlockHeader.IsMatch(expanded))
            {
                // The input parameters of an EXECUTE BLOCK must be declared with a type in its
                // header; the body then reads them as :name0, :name1, ...
                var declarations = names.Count == 0
                    ? name + "0 VARCHAR(1) = NULL"
                    : string.Join(", ", names.Select((n, i) => n + " " + (sqlType ?? SqlTypeOf(items[i])) + " = @" + n));
                var firstMatch = atPattern.Match(expanded);
                if (firstMatch.Success)
                {
                    expanded = expanded.Substring(0, firstMatch.Index) + declarations + expanded.Substring(firstMatch.Index + firstMatch.Length);
                }

                expanded = colonPattern.Replace(expanded, names.Count == 0 ? ":" + name + "0" : string.Join(", ", names.Select(n => ":" + n)));
            }

            expanded = atPattern.Replace(expanded, names.Count == 0 ? "NULL" : string.Join(", ", names.Select(n => "@" + n)));

            return new DbDataParameterForList(expanded, parameters.ToArray());
        }

        /// <summary>
        /// Appends <c>"column" IN (@column0, @column1, ...)</c> to <paramref name="query"/> and
        /// returns the parameters it names.
        /// </summary>
        protected static IDbDataParameter[] AddListCriteria<T>(IDbController dbController, IEnumerable<T> values, string columnName, ref string query)
        {
            var placeholder = "@" + columnName;
            var list = CreateListParams(dbController, (values ?? Enumerable.Empty<T>()).Cast<object>().ToArray(), placeholder, $"\"{columnName}\" IN ({placeholder})");
            query += list.Query;
            return list.ParametersArray;
        }

        private static string SqlTypeOf(object value)
        {
            switch (value)
            {
                case int _:
                case short _:
                case Enum _:
                    return "INTEGER";
                case long _:
                    return "BIGINT";
                case DateTime _:
                    return "TIMESTAMP";
                case bool _:
                    return "BOOLEAN";
                default:
                    return "VARCHAR(1024)";
            }
        }
    }
}
