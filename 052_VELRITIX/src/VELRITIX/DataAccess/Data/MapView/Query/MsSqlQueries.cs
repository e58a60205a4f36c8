/*
 * Holds the SQL Server forms of the map insert and the device-position upsert. MsSqlQueryProvider
 * exposes them under the provider-neutral names.
 */
namespace VELRITIX.DataAccess.Data.MapView.Query
{
    internal class MsSqlQueries
    {
        /// <summary>
        /// OUTPUT INSERTED.id returns the new map's identity as a result row. It has to sit between
        /// the column list and VALUES.
        /// </summary>
        internal static string InsertMap =
                @"INSERT INTO [MapView]
                       ([name]
                       ,[group_id]
                       ,[background_id]
                       ,[background_content_type]
                       ,[show_image]
                       ,[show_model_name]
                       ,[show_ip_or_host]
                       ,[show_host_name]
                       ,[show_status]
                       ,[user])

                    OUTPUT INSERTED.id
                
                    VALUES
                       (@name
                       ,@group_id
                       ,@background_id
                       ,@background_content_type
                       ,@show_image               
                       ,@show_model_name
                       ,@show_ip_or_host
                       ,@show_host_name
                       ,@show_status
                       ,@user
                    )";

        internal const string InsertOrUpdateDevice =
                @"UPDATE [MapViewDevices]
                SET [x_coordinate] = @x_coordinate,
                    [y_coordinate] = @y_coordinate
                WHERE [map_id] = @map_id
                AND [device_id] = @device_id;
                      
                IF @@ROWCOUNT = 0
                    INSERT INTO [MapViewDevices]
                         ([map_id]
                         ,[device_id]
                         ,[x_coordinate]
                         ,[y_coordinate]
                      )
                      VALUES
                         (@map_id
                         ,@device_id
                         ,@x_coordinate
                         ,@y_coordinate
                      );";
    }
}
