/*
 * Holds the map-view SQL as string constants in two classes: one for reads, updates, deletes and
 * counts, and one for inserting a map and upserting a device position. Every statement uses named
 * @ parameters and quoted identifiers, so a caller must bind parameters under exactly these names.
 * The write statements use RETURNING and UPDATE OR INSERT, which tie them to a dialect that
 * accepts those forms; FirebirdQueryProvider2 returns the same two texts.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace AccountQueries
{
    /// <summary>
    /// Read, update and delete statements keyed by map id, group id or device id; the class only
    /// holds text and binds nothing itself.
    /// </summary>
    internal class MapViewStatements
    {
        /// <summary>
        /// Yields no row when no map has that id, otherwise the stored background_id, which may be
        /// null.
        /// </summary>
        internal const string SelectBackgroundId = """
            SELECT "background_id" 
                            FROM "MapView"
                            WHERE "id" = @map_id
            """;
        
        /// <summary>
        /// The LEFT JOIN keeps maps whose group_id matches no ViewTree row, with null group_name
        /// and view_id. The correlated subquery gives 0 for a map with no placements; a map with
        /// devices A and B placed yields devices_amount 2.
        /// </summary>
        internal const string SelectMapList = """
            SELECT mv."id", mv."name", 
                                vt."name" AS "group_name", vt."view_id",
                                (SELECT COUNT(mvd."device_id") FROM "MapViewDevices" mvd WHERE mvd."map_id" = mv."id") AS "devices_amount"
                            FROM "MapView" mv
                                LEFT JOIN "ViewTree" vt ON vt."view_id" = mv."group_id"  
            """;
        
        /// <summary>
        /// Has no filter, so it returns the placement rows of every map; a device placed on two
        /// maps yields two rows.
        /// </summary>
        internal const string SelectDeviceCoordinates = """SELECT "map_id", "device_id", "x_coordinate", "y_coordinate" FROM "MapViewDevices" """;
        /// <summary>
        /// The INNER JOINs drop any view member lacking a Device or DeviceBaseInfo row. The LEFT
        /// JOIN matches on both the device id and the device's own ip_address, so it picks that one
        /// interface, and ip_address and host_name come back null when none matches.
        /// </summary>
        internal const string SelectDevicesInView = """
            SELECT
                            d."device_id",
                            dni."ip_address",
                            dni."host_name",
                            db."serial_number",
                            db."model_name",
                            d."status",
                            d."is_local_device_agent"
                          FROM "ViewDevices" v
                          INNER JOIN "Device" d ON d."device_id" = v."device_id"
                          INNER JOIN "DeviceBaseInfo" db ON db."device_id" = d."device_id"
                          LEFT JOIN "DeviceNetworkInterfaces" AS dni ON d."device_id" = dni."device_id" AND d."ip_address" = dni."ip_address"
                          WHERE v."view_id" = @group_id
            """;
        /// <summary>
        /// Same columns and joins as SelectDevicesInView but without the ViewDevices filter, so it
        /// returns every device that has base info.
        /// </summary>
        internal const string SelectAllDevicesOnMap = """
            SELECT
                            d."device_id",
                            dni."ip_address",
                            dni."host_name",
                            db."serial_number",
                            db."model_name",
                            d."status",
                            d."is_local_device_agent"
                          FROM "Device" d
                          INNER JOIN "DeviceBaseInfo" db ON db."device_id" = d."device_id"
                          LEFT JOIN "DeviceNetworkInterfaces" AS dni ON d."device_id" = dni."device_id" AND d."ip_address" = dni."ip_address" 
            """;
        
        /// <summary>
        /// Changes only a row that already exists; when the device is not on the map it affects
        /// zero rows and inserts nothing.
        /// </summary>
        internal const string UpdateDeviceCoordinates = """
            UPDATE "MapViewDevices"
                            SET "x_coordinate" = @x_coordinate,
                                "y_coordinate" = @y_coordinate
                            WHERE "map_id" = @map_id
                            AND "device_id" = @device_id
            """;

        /// <summary>
        /// mv.* brings every MapView column, with the group name added through the same LEFT JOIN
        /// as the map list.
        /// </summary>
        internal const string SelectMapOptions = """
            SELECT mv.* ,vt."name" AS "group_name"
                            FROM "MapView" mv
                                LEFT JOIN "ViewTree" vt ON vt."view_id" = mv."group_id"
                            WHERE mv."id" = @map_id
            """;
        
        /// <summary>
        /// Leaves group_id, the background columns and user unchanged.
        /// </summary>
        internal const string UpdateMapRecord = """
            UPDATE "MapView"
                            SET "name" = @name,
                                "show_image" = @show_image,
                                "show_model_name" = @show_model_name,
                                "show_ip_or_host" = @show_ip_or_host,
                                "show_host_name" = @show_host_name,
                                "show_status" = @show_status
                            WHERE "id" = @map_id
            """;

        internal const string UpdateBackground = """
            UPDATE "MapView"
                            SET "background_id" = @background_id,
                                "background_content_type" = @background_content_type
                            WHERE "id" = @map_id
            """;

        /// <summary>
        /// Removes the MapView row only; this statement does not touch MapViewDevices rows.
        /// </summary>
        internal const string DeleteMap = """
            DELETE FROM "MapView"
                            WHERE "id" = @map_id
            """;

        internal const string DeleteDevices = """
            DELETE FROM "MapViewDevices"
                                  WHERE "map_id" = @map_id
                                    AND "device_id" IN (@deviceIds)
            """;
        
        internal const string CountDevicesOnMaps = "SELECT COUNT(*) AS \"count\" FROM \"MapViewDevices\"";
        internal const string CountMaps = "SELECT COUNT(*) AS \"count\" FROM \"MapView\"";
        /// <summary>
        /// GROUP BY returns one row per distinct user, each holding that user's number of maps,
        /// rather than a single total.
        /// </summary>
        internal const string CountActiveUsers = "SELECT COUNT(*) AS \"count\" FROM \"MapView\" GROUP BY \"user\"";
    }
    
    /// <summary>
    /// Statements whose text depends on the database dialect: RETURNING for the generated id, and
    /// UPDATE OR INSERT for the upsert.
    /// </summary>
    internal class MapViewWriteStatements
    {
        /// <summary>
        /// RETURNING "id" hands back the generated id as a single value, so the statement is meant
        /// to be run as a scalar query.
        /// </summary>
        internal const string InsertMap = """
            INSERT INTO "MapView"
                                    ("name"
                                   ,"group_id"
                                   ,"background_id"
                                   ,"background_content_type"
                                   ,"show_image"
                                   ,"show_model_name"
                                   ,"show_ip_or_host"
                                   ,"show_host_name"
                                   ,"show_status"
                                   ,"user"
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
                                RETURNING "id"
            """;

        /// <summary>
        /// Updates the row that matches the given values or else inserts it; with no MATCHING
        /// clause, Firebird matches on the table's primary key.
        /// </summary>
        internal const string UpsertMapDevice = """
            UPDATE OR INSERT INTO "MapViewDevices"
                                      ("map_id"
                                      ,"device_id"
                                      ,"x_coordinate"
                                      ,"y_coordinate")
                                  VALUES
                                      (@map_id
                                      ,@device_id
                                      ,@x_coordinate
                                      ,@y_coordinate);
            """;
    }
}
