/*
 * Holds the SQL for reading a device's settings row and for writing it. One upsert is written in
 * T-SQL and one in Firebird's UPDATE OR INSERT form.
 */
namespace AccountQueries
{
    internal static class DeviceSettingsQueries
    {
        internal const string SelectSettingsSql =
            @"SELECT ""settings""
              FROM ""DeviceRemoteServicesSettings""
              WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Updates first and inserts only when the update changed no row, so an existing device_id
        /// is overwritten rather than duplicated.
        /// </summary>
        internal const string UpsertSettingsSql =
            @"UPDATE ""DeviceRemoteServicesSettings""
              SET ""settings"" = @settings
              WHERE ""device_id"" = @device_id;

              IF @@ROWCOUNT = 0
                INSERT INTO ""DeviceRemoteServicesSettings"" (""device_id"", ""settings"")
                VALUES (@device_id, @settings);";

        internal const string FirebirdUpsertSettingsSql =
            @"UPDATE OR INSERT INTO ""DeviceRemoteServicesSettings"" (""device_id"", ""settings"")
              VALUES (@device_id, @settings)
              MATCHING (""device_id"");";
    }
}
