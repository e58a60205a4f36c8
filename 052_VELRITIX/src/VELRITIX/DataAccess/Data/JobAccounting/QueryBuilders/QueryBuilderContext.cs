/*
 * Binds filter values as parameters on one IDbCommand and resolves column names to their full
 * form, so rules can build SQL text around parameters instead of raw values. Parameters build up
 * on the command for as long as the context is used.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace VELRITIX.DataAccess.Data.JobAccounting.QueryBuilders
{
    public class QueryBuilderContext
    {
        private readonly IDictionary<string, string> columnsFullNameMap;
        private readonly IDbCommand command;
        private string parametersName;

        public QueryBuilderContext(IDbCommand command, IDictionary<string, string> fullColumnNameBinding)
            : this(command, fullColumnNameBinding, "param")
        {
        }

        public QueryBuilderContext(IDbCommand command, IDictionary<string, string> fullColumnNameBinding, string parametersName)
        {
            this.command = command;
            this.columnsFullNameMap = fullColumnNameBinding;
            ParametersName = parametersName;
        }

        public string ParametersName
        {
            get { return parametersName; }
            set { parametersName = value; }
        }

        public IDbDataParameter CreateParameter(object value)
        {
            var parameter = command.CreateParameter();
            var index = command.Parameters.Add(parameter);
            // The name uses the index Add returns, so on an empty command with the default prefix
            // the first parameter is @param0 and the next is @param1.
            parameter.ParameterName = $@"@{ParametersName}{index}";
            parameter.Value = value;
            return parameter;
        }

        public IDbDataParameter GetOrCreateParameter(object value)
        {
            // Reuses any parameter whose Value equals the new one, so binding 42 twice gives one
            // parameter. Boxed values of different types, such as int 5 and long 5, do not match.
            var equalParameter = command.Parameters.Cast<IDbDataParameter>().FirstOrDefault(d => Equals(d.Value, value));
            return equalParameter ?? CreateParameter(value);
        }

        public string GetFullColumnName(string columnName)
        {
            string value = null;
            // Names missing from the map come back unchanged.
            return columnsFullNameMap.TryGetValue(columnName, out value)
                ? value
                : columnName;
        }
    }
}
