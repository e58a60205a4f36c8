/*
 * Holds Firebird-specific SQL for adding a map and upserting a device position.
 * FirebirdQueryProvider exposes these statements under the provider-neutral names.
 */
namespace VELRITIX.DataAccess.Data.MapView.Query
{
    internal class FirebirdQueries
    {
        #region Insert queries

        /// <summary>
        /// RETURNING "id" hands back the new map's generated id as a single value, so no second
        /// query is needed to read it.
        /// </summary>
        internal const string InsertMap =
                @"INSERT INTO ""MapView""
                        (""name""
                       ,""group_id""
                       ,""background_id""
                       ,""background_content_type""
                       ,""show_image""
                       ,""show_model_name""
                       ,""show_ip_or_host""
                       ,""show_host_name""
                       ,""show_status""
                       ,""user""
                    )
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
                    )
                    RETURNING ""id""";

        /// <summary>
        /// UPDATE OR INSERT has no MATCHING clause here, so Firebird matches on the table's primary
        /// key. It updates the coordinates when a row exists and inserts one otherwise.
        /// </summary>
        internal const string InsertOrUpdateDevice =
                @"UPDATE OR INSERT INTO ""MapViewDevices""
                          (""map_id""
                          ,""device_id""
                          ,""x_coordinate""
                          ,""y_coordinate"")
                      VALUES
                          (@map_id
                          ,@device_id
                          ,@x_coordinate
                          ,@y_coordinate);";
        #endregion
    }
}
