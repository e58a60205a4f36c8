/*
 * Supplies the cloud access statements for SQL Server; the text matches the Firebird provider,
 * relying on double quotes acting as identifier delimiters, which holds while QUOTED_IDENTIFIER is
 * on.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.CloudAccess.Query;
public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
{
    /// <summary>
    /// Columns and values are matched by position, so both lists must change together.
    /// </summary>
    public override string InsertCloudAccess =>
            @"INSERT INTO ""CloudAccessSettings"" (""device_id"",""cloud_setting_id"",""name"",""host_name"",""port_number"",""subname"")
                VALUES(@deviceId, @cloudId, @name, @hostName,@portNumber,@subName)";


    public override string SelectCloudAccess => @"SELECT * FROM ""CloudAccessSettings"" WHERE ""device_id"" = @deviceId";

    public override string DeleteCloudAccess => @"DELETE FROM ""CloudAccessSettings"" WHERE ""device_id"" = @deviceId";

    public override string UpdateCloudAccess => @"UPDATE ""CloudAccessSettings""
              SET
                ""name"" = @name,
                ""host_name"" = @host_name,
                ""port_number"" = @port_number,
                ""subname"" = @subname
              WHERE ""device_id"" = @device_id;";

}
