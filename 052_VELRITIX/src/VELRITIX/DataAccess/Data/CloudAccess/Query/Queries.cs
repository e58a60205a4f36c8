/*
 * SQL text for the CloudAccessSettings table; every statement is keyed by device, so select,
 * delete and update reach all rows stored for that device.
 */
namespace VELRITIX.DataAccess.Data.CloudAccess.Query
{
    internal class Queries
    {
        internal const string SelectCloudAccess = "SELECT * FROM \"CloudAccessSettings\" WHERE \"device_id\" = @deviceId";

        internal const string DeleteCloudAccess = @"DELETE FROM ""CloudAccessSettings"" WHERE ""device_id"" = @deviceId";

        internal const string InsertCloudAccess = @"INSERT INTO ""CloudAccessSettings"" (""device_id"",""cloud_setting_id"",""name"",""host_name"",""port_number"",""subname"")
                VALUES(@deviceId, @cloudId, @name, @hostName,@portNumber,@subName)";

        internal const string UpdateCloudAccess = @"UPDATE ""CloudAccessSettings""
              SET
                ""name"" = @name,
                ""host_name"" = @host_name,
                ""port_number"" = @port_number,
                ""subname"" = @subname
              WHERE ""device_id"" = @device_id;";
    }
}
