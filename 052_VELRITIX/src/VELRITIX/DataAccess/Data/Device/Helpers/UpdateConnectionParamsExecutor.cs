namespace VELRITIX.DataAccess.Data.Device.Helpers
{
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using VELRITIX.DataAccess.Data.Device.Query;
    using VELRITIX.Utility.DomainModel.Device;
    using OBROVIK.DataAccess.DbController.Controller;

    /// <summary>
    /// The update connection parameters executor
    /// </summary>
    internal class UpdateConnectionParamsExecutor
    {
        /// <summary>
        /// Readonly database controller
        /// </summary>
        private readonly IDbController dbController;
        
        /// <summary>
        /// Readonly query provider
        /// </summary>
        private readonly QueryProvider queryProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateConnectionParamsExecutor"/> class.
        /// </summary>
        /// <param name="dbController">An instance of <see cref="IDbController"/></param>
        /// <param name="queryProvider">An instance of <see cref="QueryProvider"/></param>
        public UpdateConnectionParamsExecutor(IDbController dbController, QueryProvider queryProvider)
        {
            // Both dependencies are stored as given, and the methods below use the controller for
            // parameters and execution.
            this.dbController = dbController;
            // The query provider is kept for later use.
            this.queryProvider = queryProvider;
        }

        /// <summary>
        /// Executes a command for updating connection parameters
        /// </summary>
        /// <param name="deviceId">The device id</param>
        /// <param name="connectionParams">The connection parameters</param>
        /// <returns>True if success</returns>
        public bool ExecuteCommand(string deviceId, UpdateDeviceConnectionParams connectionParams)
        {
            // This is the fixed start of the statement. The column list after SET is built only
            // from values that are present.
            const string QUERY_UPDATE =
                @"UPDATE ""DeviceConnectionParams"" SET ";

            var sb = new StringBuilder();
            sb.Append(QUERY_UPDATE);

            // This list is filled by the builder below, and the device id is appended after it, so
            // the id parameter always comes last.
            List<IDbDataParameter> parameters;
            // Only non-null values become "column = @column" pairs. A device update where only the
            // timeout is set gives: SET "snmp_timeout" = @snmp_timeout WHERE "device_id" =
            // @deviceId.
            string updateConnectionParamsQuery = this.CreateUpdateConnectionParamsQuery(
                connectionParams,
                out parameters);

            // If all values are null, nothing would follow SET, so no update is run and false is
            // returned.
            if (updateConnectionParamsQuery.Length == 0)
            {
                return false;
            }

            sb.Append(updateConnectionParamsQuery);

            // The leading space separates the WHERE from the last assignment, which has no
            // trailing space.
            const string QUERY_WHERE = @" WHERE ""device_id"" = @deviceId";
            sb.Append(QUERY_WHERE);

            // The parameter name matches @deviceId in the WHERE text above.
            parameters.Add(this.dbController.CreateParameter(@"deviceId", deviceId));

            // The number of affected rows is returned by the controller.
            int result = this.dbController.ExecuteNonQuery(sb.ToString(), parameters.ToArray());

            // The result is true only when exactly one row changed. No matching device, or more
            // than one row with that id, gives false.
            return result == 1;
        }

        /// <summary>
        /// Creates a query for updating connection params
        /// </summary>
        /// <param name="connectionParams">The connection parameters</param>
        /// <param name="parameters">A list of paramaters to be used to replace query params</param>
        /// <returns>A query as string</returns>
        private string CreateUpdateConnectionParamsQuery(
            UpdateDeviceConnectionParams connectionParams,
            out List<IDbDataParameter> parameters)
        {
            // This builder holds only the comma-separated assignments, without SET or WHERE.
            var updateSB = new StringBuilder();

            // The list is created here so the caller always gets a non-null list, even when no
            // value is present.
            parameters = new List<IDbDataParameter>();

            // Each call below adds its pair only when the value is non-null. The order of the
            // calls fixes the order of the columns in the statement.
            this.AddDeviceConnectionParameter(updateSB, parameters, "is_use_ssl", connectionParams.IsUseSSL);
            this.AddDeviceConnectionParameter(updateSB, parameters, "use_snmpv1_v2", connectionParams.IsUseSnmpv1v2);
            this.AddDeviceConnectionParameter(updateSB, parameters, "use_snmpv3", connectionParams.IsUseSnmpv3);
            this.AddDeviceConnectionParameter(updateSB, parameters, "v3_authentication", connectionParams.SnmpV3Authentycation);
            this.AddDeviceConnectionParameter(updateSB, parameters, "login_type", connectionParams.AuthenticationType);
            this.AddDeviceConnectionParameter(updateSB, parameters, "command_center_password", connectionParams.CommandCenterPassword);
            this.AddDeviceConnectionParameter(updateSB, parameters, "password", connectionParams.LoginPassword);
            this.AddDeviceConnectionParameter(updateSB, parameters, "username", connectionParams.LoginUserName);
            this.AddDeviceConnectionParameter(updateSB, parameters, "read_community", connectionParams.ReadCommunity);
            this.AddDeviceConnectionParameter(updateSB, parameters, "snmp_retries", connectionParams.SnmpRetries);
            this.AddDeviceConnectionParameter(updateSB, parameters, "snmp_timeout", connectionParams.SnmpTimeout);
            this.AddDeviceConnectionParameter(updateSB, parameters, "v3_encription_type", connectionParams.SnmpV3EncryptionType);
            this.AddDeviceConnectionParameter(updateSB, parameters, "write_community", connectionParams.WriteCommunity);
            this.AddDeviceConnectionParameter(updateSB, parameters, "tcp_ip_port", connectionParams.TcpPort);
            this.AddDeviceConnectionParameter(updateSB, parameters, "v3_username", connectionParams.SnmpV3UserName);
            this.AddDeviceConnectionParameter(updateSB, parameters, "v3_password", connectionParams.SnmpV3Password);
            this.AddDeviceConnectionParameter(updateSB, parameters, "v3_is_encription", connectionParams.SnmpV3IsEncryption);
            this.AddDeviceConnectionParameter(updateSB, parameters, "v3_authentication_method", connectionParams.SnmpV3AuthentycationMethod);
            this.AddDeviceConnectionParameter(updateSB, parameters, "v3_context_name", connectionParams.SnmpV3ContextName);

            // This can be empty when every value is null.
            return updateSB.ToString();
        }

        /// <summary>
        /// Adds a query part to the builder and the parameter to the list
        /// </summary>
        /// <param name="builder">The query builder</param>
        /// <param name="parameters">The parameters</param>
        /// <param name="dbParameter">The db parameter</param>
        /// <param name="value">The paramter value</param>
        private void AddDeviceConnectionParameter(
            StringBuilder builder,
            List<IDbDataParameter> parameters,
            string dbParameter,
            object value)
        {
            // A null value means the column is left unchanged, not set to NULL, so this method can
            // never clear a column.
            if (value != null)
            {
                // A comma goes in front of every pair except the first, so there is never a
                // leading or trailing comma.
                if (builder.Length != 0)
                { 
                    builder.Append(",");
                }

                // The column name doubles as the parameter name, so each name passed in must be a
                // valid identifier for both uses.
                builder.Append($"\"{dbParameter}\" = @{dbParameter}");
                
                // An enum is sent as its int value. Unboxing to int only succeeds for enums whose
                // underlying type is int; any other underlying type throws InvalidCastException.
                object dbValue = (value is System.Enum) ? (int)value : value; // Handle enums for Firebird DB.

                // The parameter is created with the same name used in the text above, so the two
                // must stay identical.
                parameters.Add(this.dbController.CreateParameter(dbParameter, dbValue));
            }
        }
    }
}
