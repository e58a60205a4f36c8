/*
 * Wraps one database command together with a map from column names to full column references. It
 * gives query-building code parameter names and column references for that command. Each parameter
 * is added to the command as soon as it is created, so its name depends on how many parameters
 * already exist. The name prefix can be changed between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace VELRITIX.DataAccess.Data.Device.QueryBuilders
{
    public class QueryBuilderContext
    {
        private readonly IDictionary<String, String> _fullColumnNameBinding;
        private readonly IDbCommand _command;
        private String parametersName;

        public QueryBuilderContext(IDbCommand command, IDictionary<String, String> fullColumnNameBinding)
            : this(command, fullColumnNameBinding, "param")
        { }

        public QueryBuilderContext(IDbCommand command, IDictionary<String, String> fullColumnNameBinding, String parametersName)
        {
            _command = command;
            _fullColumnNameBinding = fullColumnNameBinding;
            ParametersName = parametersName;
        }

        public String ParametersName
        {
            get { return parametersName; }
            set { parametersName = value; }
        }

        public IDbDataParameter CreateParameter(Object value)
        {
            var param = _command.CreateParameter();
            var index = _command.Parameters.Add(param);
            // The index comes from Add, so with the default prefix the first parameter is named
            // @param0 and the second @param1.
            param.ParameterName = $"@{ParametersName}{index}";
            param.Value = value;
            return param;
        }

        public IDbDataParameter GetOrCreateParameter(Object value)
        {
            // Reuses an existing parameter whose value matches by Object.Equals, so equal values
            // share one name. A null value matches a parameter that already holds null.
            IDbDataParameter param = _command.Parameters.Cast<IDbDataParameter>().FirstOrDefault(d => Object.Equals(d.Value, value));
            return param ?? CreateParameter(value);
        }

        public String GetFullColumnName(String columnName)
        {
            // ip_address is always qualified with the dni alias and is never looked up in the
            // binding. Unbound names fall back to the bare name in double quotes.
            if (columnName == "ip_address")
            {
                return $"\"dni\".\"{columnName}\"";
            }

            if (!_fullColumnNameBinding.TryGetValue(columnName, out var result))
            {
                return $"\"{columnName}\"";
            }
            
            return result;
        }
    }
}
