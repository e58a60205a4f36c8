/*
 * Supplies the Firebird text for the two map-view statements that QueryProviderBase leaves to each
 * dialect: inserting a map and placing a device. MapViewDataAccess gets an instance from
 * DatabaseFactory.CreateQueryProvider, which picks between this class and
 * MsSqlMapViewQueryProvider according to Settings. It then calls these methods instead of inlining
 * that SQL.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace AddressBookSql
{
    /// <summary>
    /// Carries IFirebirdQueryProviderType next to the base class; both overrides return constant
    /// text and hold no state.
    /// </summary>
    internal class FirebirdQueryProvider2 : global::AccountQueries.QueryProviderBase, OBROVIK.DataAccess.DbController.Abstract.IFirebirdQueryProviderType
    {
        /// <summary>
        /// The RETURNING clause makes the insert produce the new map id, which CreateMap reads
        /// through ExecuteScalar and casts to int.
        /// </summary>
        internal override string GetInsertMapSql() =>
            """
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
        /// UPDATE OR INSERT makes a second placement of the same device move it rather than fail,
        /// which AddDevice depends on.
        /// </summary>
        internal override string GetUpsertDeviceCoordinatesSql() =>
            """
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
