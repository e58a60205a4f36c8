/*
 * Holds the cloud access SQL as constants, each keyed on device_id and using @-named placeholders
 * that are bound by name.
 */
namespace DeviceQueries2;
internal class CloudAccessQueries
{
    #region Cloud Setting Queries

    internal const string SelectCloudAccess = @"SELECT * FROM ""CloudAccessSettings"" WHERE ""device_id"" = @deviceId";

    internal const string DeleteCloudAccess = @"DELETE FROM ""CloudAccessSettings"" WHERE ""device_id"" = @deviceId";

    internal const string InsertCloudAccess =
        @"INSERT INTO ""CloudAccessSettings"" (""device_id"",""cloud_setting_id"",""name"",""host_name"",""port_number"",""subname"")
                VALUES(@deviceId, @cloudId, @name, @hostName,@portNumber,@subName)";

    /// <summary>
    /// Updates every row of the device at once and leaves cloud_setting_id as it is.
    /// </summary>
    internal const string UpdateCloudAccess =
        @"UPDATE ""CloudAccessSettings""
              SET
                ""name"" = @name,
                ""host_name"" = @hostName,
                ""port_number"" = @portNumber,
                ""subname"" = @subName
              WHERE ""device_id"" = @deviceId;";

    #endregion Cloud Setting Queries

}
