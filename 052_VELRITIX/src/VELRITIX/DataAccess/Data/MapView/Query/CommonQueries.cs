/*
 * Holds the map-view SQL shared by both database providers. Identifiers are written in double
 * quotes so the same text serves both. Only the map insert and the device upsert need
 * provider-specific syntax, and those live in FirebirdQueries and MsSqlQueries.
 */
namespace VELRITIX.DataAccess.Data.MapView.Query
{
    internal class CommonQueries
    {
        #region Select queries

        internal const string SelectBackgroundId =
            @"SELECT ""background_id"" 
                FROM ""MapView""
                WHERE ""id"" = @map_id";

        /// <summary>
        /// A correlated subquery counts the MapViewDevices rows for each map to give
        /// devices_amount. The LEFT JOIN keeps maps whose group has no ViewTree row; for those,
        /// group_name and view_id come back null.
        /// </summary>
        internal const string SelectMapsBaseInfo =
            @"SELECT mv.""id"", mv.""name"", 
                    vt.""name"" AS ""group_name"", vt.""view_id"",
                    (SELECT COUNT(mvd.""device_id"") FROM ""MapViewDevices"" mvd WHERE mvd.""map_id"" = mv.""id"") AS ""devices_amount""
                FROM ""MapView"" mv
                    LEFT JOIN ""ViewTree"" vt ON vt.""view_id"" = mv.""group_id""  ";

        /// <summary>
        /// Returns every position on every map, with no filter. It is read by
        /// GetAllDevicesPositionsOnAllMaps.
        /// </summary>
        internal const string SelectDevicePositions =
            @"SELECT ""map_id"", ""device_id"", ""x_coordinate"", ""y_coordinate"" FROM ""MapViewDevices"" ";

        /// <summary>
        /// The network-interface join matches both device_id and the Device row's current
        /// ip_address, so it picks that address's interface. Because the join is a LEFT JOIN,
        /// devices without such an interface still appear, with null ip_address and host_name.
        /// </summary>
        internal const string SelectGroupDevices =
              @"SELECT
                d.""device_id"",
                dni.""ip_address"",
                dni.""host_name"",
                db.""serial_number"",
                db.""model_name"",
                d.""status"",
                d.""is_local_device_agent""
              FROM ""ViewDevices"" v
              INNER JOIN ""Device"" d ON d.""device_id"" = v.""device_id""
              INNER JOIN ""DeviceBaseInfo"" db ON db.""device_id"" = d.""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" AS dni ON d.""device_id"" = dni.""device_id"" AND d.""ip_address"" = dni.""ip_address""
              WHERE v.""view_id"" = @group_id";

        /// <summary>
        /// Has the same columns and joins as SelectGroupDevices but no group filter, so every
        /// device is returned.
        /// </summary>
        internal const string SelectAllDevices =
              @"SELECT
                d.""device_id"",
                dni.""ip_address"",
                dni.""host_name"",
                db.""serial_number"",
                db.""model_name"",
                d.""status"",
                d.""is_local_device_agent""
              FROM ""Device"" d
              INNER JOIN ""DeviceBaseInfo"" db ON db.""device_id"" = d.""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" AS dni ON d.""device_id"" = dni.""device_id"" AND d.""ip_address"" = dni.""ip_address"" ";
        #endregion

        #region Update queries

        /// <summary>
        /// Changes only a position that already exists. When no row matches, nothing happens;
        /// InsertOrUpdateDevice is the variant that adds missing placements.
        /// </summary>
        internal const string UpdateDevice =
                @"UPDATE ""MapViewDevices""
                SET ""x_coordinate"" = @x_coordinate,
                    ""y_coordinate"" = @y_coordinate
                WHERE ""map_id"" = @map_id
                AND ""device_id"" = @device_id";

        /// <summary>
        /// mv.* supplies the columns that MapOptionsFrom reads, including background_content_type
        /// and the show_* flags.
        /// </summary>
        internal const string SelectMapOptions =
            @"SELECT mv.* ,vt.""name"" AS ""group_name""
                FROM ""MapView"" mv
                    LEFT JOIN ""ViewTree"" vt ON vt.""view_id"" = mv.""group_id""
                WHERE mv.""id"" = @map_id";

        internal const string UpdateMapOptions =
            @"UPDATE ""MapView""
                SET ""name"" = @name,
                    ""show_image"" = @show_image,
                    ""show_model_name"" = @show_model_name,
                    ""show_ip_or_host"" = @show_ip_or_host,
                    ""show_host_name"" = @show_host_name,
                    ""show_status"" = @show_status
                WHERE ""id"" = @map_id";

        internal const string UpdateBackground =
            @"UPDATE ""MapView""
                SET ""background_id"" = @background_id,
                    ""background_content_type"" = @background_content_type
                WHERE ""id"" = @map_id";

        #endregion

        #region Delete queries

        internal const string DeleteMap =
            @"DELETE FROM ""MapView""
                WHERE ""id"" = @map_id";

        internal const string DeleteDevices =
            @"DELETE FROM ""MapViewDevices""
                      WHERE ""map_id"" = @map_id
                        AND ""device_id"" IN (@deviceIds)";

        #endregion

        #region Analitic

        /// <summary>
        /// Each counting query aliases its result as "count", because ConvertCount reads that
        /// column name.
        /// </summary>
        internal const string GetAmountOfDevicesOnTheMapsQuery =
                @"SELECT COUNT(*) AS ""count"" FROM ""MapViewDevices""";

        internal const string GetAmountOfMapsQuery =
               @"SELECT COUNT(*) AS ""count"" FROM ""MapView""";

        /// <summary>
        /// COUNT(DISTINCT) ignores null values, so maps stored without a user add nothing to the
        /// total.
        /// </summary>
        internal const string GetAmountOfActivaUsersQuery =
               @"SELECT COUNT(DISTINCT ""user"") AS ""count"" FROM ""MapView""";
        #endregion
    }
}
