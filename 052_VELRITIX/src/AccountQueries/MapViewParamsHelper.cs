/*
 * Builds the parameter arrays that the map-view SQL statements bind, with one factory per
 * statement. Each parameter is created through the supplied IDbController, so that controller
 * decides the concrete parameter type. The names passed to CreateParameter match the @
 * placeholders in texts such as InsertMapSql and UpsertDeviceCoordinatesSql, so renaming one side
 * alone breaks the pairing. Most methods return a fixed array. The device-id list variant hands
 * off to the inherited CreateListParams along with the query text.
 */
using System.Data;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using VELRITIX.Utility.DomainModel.MapView;

namespace AccountQueries
{
    internal class MapViewParamsHelper : BaseDbParamsHelper
    {
        /// <summary>
        /// Names follow the @ placeholders of InsertMapSql one for one. Group and background are
        /// set here and left out of the update variant, and the user value is stored with the new
        /// row.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertMapParameters(IDbController controller, MapOptions options, string user)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("name", options.MapName),
                controller.CreateParameter("group_id", options.GroupId),
                controller.CreateParameter("background_id", options.BackgroundImageId),
                controller.CreateParameter("background_content_type", options.BackgroundContentType),
                controller.CreateParameter("show_image", options.ShowDeviceImage),
                controller.CreateParameter("show_model_name", options.ShowModelname),
                controller.CreateParameter("show_ip_or_host", options.ShowIpOrHost),
                controller.CreateParameter("show_host_name", options.ShowHostname),
                controller.CreateParameter("show_status", options.ShowStatus),
                controller.CreateParameter("user", user)
            };
        }

        /// <summary>
        /// Returns a single map_id parameter, for statements that address one map by its id.
        /// </summary>
        internal static IDbDataParameter[] CreateMapIdParameters(IDbController controller, int mapId)
        {
            return new IDbDataParameter[]
                { controller.CreateParameter("map_id", mapId) };
        }

        /// <summary>
        /// Feeds UpsertDeviceCoordinatesSql, where map_id together with device_id selects the row
        /// to move or insert.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceCoordinatesParameters(IDbController controller, int mapId, DeviceCoordinates coordinates)
        {
            // The device id is bound as given, while ReadDeviceCoordinatesByDevice lowercases the
            // ids it reads back, so callers comparing ids should not rely on case.
            return new IDbDataParameter[]
            {
                controller.CreateParameter("map_id", mapId),
                controller.CreateParameter("device_id", coordinates.DeviceId),
                controller.CreateParameter("x_coordinate", coordinates.X),
                controller.CreateParameter("y_coordinate", coordinates.Y)
            };
        }


        /// <summary>
        /// Covers only the name and the five display flags of the map chosen by map_id. The group
        /// is not touched, and background values have their own set in CreateBackgroundParameters.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateMapParameters(IDbController controller, int mapId, MapOptions options)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("map_id", mapId),
                controller.CreateParameter("name", options.MapName),
                controller.CreateParameter("show_image", options.ShowDeviceImage),
                controller.CreateParameter("show_model_name", options.ShowModelname),
                controller.CreateParameter("show_ip_or_host", options.ShowIpOrHost),
                controller.CreateParameter("show_host_name", options.ShowHostname),
                controller.CreateParameter("show_status", options.ShowStatus)
            };
        }

        internal static IDbDataParameter[] CreateBackgroundParameters(IDbController controller, int mapId, string backgroundId, string contentType)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("map_id", mapId),
                controller.CreateParameter("background_id", backgroundId),
                controller.CreateParameter("background_content_type", contentType)
            };
        }
        
        internal static IDbDataParameterForList CreateDeviceIdListParameters(IDbController controller, int mapId, string[] deviceIds, string query)
        {
            IDbDataParameter[] parameters =
            {
                controller.CreateParameter("map_id", mapId)
            };

            return BaseDbParamsHelper.CreateListParams(controller, deviceIds, "@deviceIds", query, parameters);
        }
    }
}
