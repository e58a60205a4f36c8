/*
 * Holds the SQL Server statement texts for map views, which MsSqlMapViewQueryProvider returns. The
 * upsert moves a device on a map or places it there, and the insert adds a map and returns its new
 * id. Their @ placeholders pair with the parameter names built in MapViewParamsHelper.
 */
namespace AccountQueries
{
    internal class MapViewSqlText
    {
        internal const string UpsertDeviceCoordinatesSql =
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

        /// <summary>
        /// OUTPUT INSERTED.id returns the generated id as a one-row result set, so the caller reads
        /// it from the command result rather than from an output parameter.
        /// </summary>
        internal static string InsertMapSql =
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
    }
}
