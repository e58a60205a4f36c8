namespace VELRITIX.DataAccess.Data.RemoteServicesSettings.Query
{
    /// <summary>
    /// Remote-services settings SQL. Each device keeps a single settings row, keyed by device_id.
    /// </summary>
    internal static class Queries
    {
        // These are the SQL query strings used to insert and select device remote services settings that are shared between MSSQL and Firebird. 
        // The rest are specific to the provider and used by each provider respectively.
        internal const string SelectSettings = @"SELECT ""settings""
              FROM ""DeviceRemoteServicesSettings""
              WHERE ""device_id"" = @device_id";
        internal const string InsertOrUpdateSettingsMsSql = @"UPDATE ""DeviceRemoteServicesSettings""
              SET ""settings"" = @settings
              WHERE ""device_id"" = @device_id;

              IF @@ROWCOUNT = 0
                INSERT INTO ""DeviceRemoteServicesSettings"" (""device_id"", ""settings"")
                VALUES (@device_id, @settings);";
        /// <summary>
        /// MATCHING on device_id makes Firebird update the existing row or insert a new one
        /// atomically in a single statement.
        /// </summary>
        internal const string InsertOrUpdateSettingsFirebird = @"UPDATE OR INSERT INTO ""DeviceRemoteServicesSettings"" (""device_id"", ""settings"")
              VALUES (@device_id, @settings)
              MATCHING (""device_id"");";
    }
}
