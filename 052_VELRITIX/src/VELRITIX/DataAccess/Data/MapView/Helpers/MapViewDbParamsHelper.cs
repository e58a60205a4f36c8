/*
 * Builds parameter arrays for the map-view queries. Each parameter name matches a query
 * placeholder without its @ prefix. Every parameter is created through the given IDbController, so
 * it fits whichever database that controller targets. The list-based delete hands off to
 * CreateListParams, inherited from BaseDbParamsHelper.
 */
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using VELRITIX.Utility.DomainModel.MapView;
using System.Data;
using OBROVIK.DataAccess.DbController.Models;

namespace VELRITIX.DataAccess.Data.MapView.Helpers
{
    internal class MapViewDbParamsHelper : BaseDbParamsHelper
    {
        /// <summary>
        /// Supplies the ten values for the provider's InsertMap. The user value fills the "user"
        /// column, which is what GetAmountOfActivaUsersQuery counts.
        /// </summary>
        internal static IDbDataParameter[] CreateMapParams(IDbController dbController, MapOptions mapInfo, string user)
        {
            return new[]
            {
                dbController.CreateParameter("name", mapInfo.MapName),
                dbController.CreateParameter("group_id", mapInfo.GroupId),
                dbController.CreateParameter("background_id", mapInfo.BackgroundImageId),
                dbController.CreateParameter("background_content_type", mapInfo.BackgroundContentType),
                dbController.CreateParameter("show_image", mapInfo.ShowDeviceImage),
                dbController.CreateParameter("show_model_name", mapInfo.ShowModelname),
                dbController.CreateParameter("show_ip_or_host", mapInfo.ShowIpOrHost),
                dbController.CreateParameter("show_host_name", mapInfo.ShowHostname),
                dbController.CreateParameter("show_status", mapInfo.ShowStatus),
                dbController.CreateParameter("user", user),
            };
        }

        internal static IDbDataParameter[] CreateMapIdParams(IDbController dbController, int mapId)
        {
            return new[]
            {
                dbController.CreateParameter("map_id", mapId)
            };
        }

        /// <summary>
        /// Used with both UpdateDevice and InsertOrUpdateDevice. The device id is passed exactly as
        /// given; it is not lowercased the way the positions converter lowercases its keys.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceParams(IDbController dbController, int mapId, DeviceCoordinates device)
        {
            return new[]
            {
                dbController.CreateParameter("map_id", mapId),
                dbController.CreateParameter("device_id", device.DeviceId),
                dbController.CreateParameter("x_coordinate", device.X),
                dbController.CreateParameter("y_coordinate", device.Y),
            };
        }

        /// <summary>
        /// Matches UpdateMapOptions, which leaves the group and background unchanged. Background
        /// changes go through CreateUpdateBackgroundParams instead.
        /// </summary>
        internal static IDbDataParameter[] CreateOptionsParams(IDbController dbController, int mapId, MapOptions options)
        {
            return new[]
            {
                dbController.CreateParameter("map_id", mapId),
                dbController.CreateParameter("name", options.MapName),
                dbController.CreateParameter("show_image", options.ShowDeviceImage),
                dbController.CreateParameter("show_model_name", options.ShowModelname),
                dbController.CreateParameter("show_ip_or_host", options.ShowIpOrHost),
                dbController.CreateParameter("show_host_name", options.ShowHostname),
                dbController.CreateParameter("show_status", options.ShowStatus),
            };
        }

        internal static IDbDataParameter[] CreateUpdateBackgroundParams(IDbController dbController, int mapId, string backgroundId, string contentType)
        {
            return new[]
            {
                dbController.CreateParameter("map_id", mapId),
                dbController.CreateParameter("background_id", backgroundId),
                dbController.CreateParameter("background_content_type", contentType)
            };
        }

        internal static IDbDataParameterForList CreateDeleteDevicesParams(IDbController dbController, int mapId, string[] deviceIds, string query)
        {
            var mainParams = new[]
            {
                dbController.CreateParameter("map_id", mapId)
            };

            return CreateListParams(dbController, deviceIds, "@deviceIds", query, mainParams);
        }
    }
}
