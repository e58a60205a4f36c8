/*
 * Puts a sequence of objects into a newly created temporary table, then rewrites a query so named
 * placeholders select from that table instead of carrying one parameter per value. The table must
 * be created first, because that step reads T's public instance properties into _properties. That
 * array then defines the columns, the row loading and the SELECT list. Rows are loaded with
 * SqlBulkCopy, fed by ObjectDataReader, when the controller's connection is a
 * System.Data.SqlClient connection. Otherwise each object gets its own parameterised INSERT.
 */
using OBROVIK.Utility.Ioc.Attribute.Decorator.Service;
using System.Collections.Generic;
using System.Text.Json;
using OBROVIK.DataAccess.DbController.Controller;
using System.Reflection;
using System.Linq;
using System.Data.Common;
using System;
using System.Text;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace VELRITIX.DataAccess.Data.Helpers;

public class DataAccessUnlimitedHelper : BaseUnlimitedHelper
{
    private readonly IDbController _dbController;
    /// <summary>
    /// Set by CreateTemporaryTable at the start of each call and read by the rest of that call. It
    /// holds T's properties in GetProperties order.
    /// </summary>
    private PropertyInfo[] _properties;
    
    public DataAccessUnlimitedHelper(IDbController dbController)
    {
        _dbController = dbController;
    }

    public ObjectDataReader<T> GetObjectDataReader<T>(IEnumerable<T> data)
    {
        return new ObjectDataReader<T>(data);
    }

    public override string GetSelectUnlimitedQuery<T>(IEnumerable<T> parameters, string query, string[] replaceableParameters = null)
    {
        var tableName = CreateTemporaryTable<T>();

        if (_dbController.GetConnection() is not System.Data.SqlClient.SqlConnection sqlConnection)
        {
            // No bulk copy on other databases: each row goes in through the controller.
            foreach (var row in parameters)
            {
                // The column list and the parameter list come from the same property array, so the
                // nth column receives the nth property's value.
                _dbController.ExecuteNonQuery($"INSERT INTO {tableName} ({string.Join(",", _properties.Select(p => p.Name))}) VALUES ({string.Join(",", _properties.Select(p => "@" + p.Name))})",
                    _properties.Select(p => _dbController.CreateParameter(p.Name, p.GetValue(row))).ToArray());
            }
        }
        else
        using (var bulkCopy = new System.Data.SqlClient.SqlBulkCopy(sqlConnection))
        {
            bulkCopy.DestinationTableName = tableName;
            
            foreach (var p in _properties)
            {
                bulkCopy.ColumnMappings.Add(p.Name, p.Name);
            }
            
            using(var reader = GetObjectDataReader(parameters))
            {   
                bulkCopy.WriteToServer(reader);
            }
        }

        var propertiesDeclarationInQuery = new StringBuilder();

        foreach (var property in _properties)
        {
            propertiesDeclarationInQuery.Append($"{property.Name},");
        }

        // Drops the trailing comma. If T has no public properties, the builder is empty and this
        // assignment throws ArgumentOutOfRangeException.
        propertiesDeclarationInQuery.Length -= 1;

        var replaceToPart =
            $"SELECT {propertiesDeclarationInQuery} FROM {tableName}";

        if (replaceableParameters != null)
            foreach (var replaceableParameter in replaceableParameters)
            {
                if (!string.IsNullOrWhiteSpace(replaceableParameter))
                {
                    // A plain IN list takes the SELECT in place of its parameter.
                    query = query.Replace("IN (" + replaceableParameter + ")", "IN (" + replaceToPart + ")");
                    // After the IN replacement above, any remaining parenthesised placeholder,
                    // such as "(@ids)" outside an IN clause, is removed entirely.
                    query = query
                        .Replace("(" + replaceableParameter + ")", "");
                    // Drops the first character, then replaces the colon form of the name. For
                    // example, "@ids" turns ":ids" into "SELECT Id FROM #temp...", while "Id IN
                    // (@ids)" has already become "Id IN (SELECT Id FROM #temp...)".
                    var replaceableWithoutMutation = replaceableParameter.Remove(0, 1);
                    query = query.Replace(":" + replaceableWithoutMutation, replaceToPart);
                }
            }

        return query;
    }

    private string CreateTemporaryTable<T>()
    {
        // A "#" prefix makes a session-local temporary table on SQL Server. The current tick count
        // follows "temp" in the name.
        var name = (_dbController.GetDatabaseName() == DatabaseName.Firebird ? "" : "#") +
                   "temp" + DateTime.Now.Ticks;

        _properties = typeof(T)
            .GetProperties(BindingFlags.Public | BindingFlags.Instance);

        var listOfAllProperties = new StringBuilder();
        foreach (var p in _properties)
        {
            bool containsCollate;
            var dateType = GetColumnTypeForTempraryTable(p.PropertyType, _dbController.GetDatabaseName(),
                out containsCollate);
            // On SQL Server, text columns take COLLATE DATABASE_DEFAULT so they compare with the
            // current database's columns without a collation conflict from tempdb.
            if (containsCollate)
                listOfAllProperties.Append($"{p.Name} {dateType} COLLATE DATABASE_DEFAULT,");
            else
                listOfAllProperties.Append($"{p.Name} {dateType},");
        }

        listOfAllProperties.Length -= 1;

        var query = _dbController.GetDatabaseName() == DatabaseName.Firebird
                ? $"CREATE GLOBAL TEMPORARY TABLE {name} ({listOfAllProperties}) ON COMMIT PRESERVE ROWS"
                : $"create table {name} ({listOfAllProperties})";

        _dbController.ExecuteNonQuery(query);

        return name;
    }

    private string GetColumnTypeForTempraryTable(Type p, DatabaseName databaseName, out bool containsCollate)
    {
        var columnType = (databaseName == DatabaseName.Firebird ? "varchar(64)" : "nvarchar(64)");

        containsCollate = databaseName != DatabaseName.Firebird;
        // Only exactly int becomes an integer column. int?, long, dates and every other type
        // become 64-character text.
        if (p == typeof(int))
        {
            columnType = "int";
            containsCollate = false;
        }

        return columnType;
    }
}
