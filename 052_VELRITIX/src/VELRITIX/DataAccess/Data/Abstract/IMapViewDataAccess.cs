using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.MapView;

namespace VELRITIX.DataAccess.Data.Abstract
{
    /// <summary>
    /// Represents a set of methods to work with MAP, MAP_DEVICE tables
    /// </summary>
    public interface IMapViewDataAccess
    {
        /// <summary>
        /// Creates map in database
        /// </summary>
        /// <param name="mapInfo">Structure which contains all information about map</param>
        /// <param name="user">user name</param>
        /// <returns>Id of created map</returns>
        int CreateMap(MapOptions mapInfo, string user);

        /// <summary>
        /// Loads all maps from database
        /// </summary>
        /// <returns>Returns list of map's descriptions</returns>
        List<MapListInfo> GetMapList();

        /// <summary>
        /// Gets all devices which were placed on the map
        /// </summary>
        /// <param name="mapId">Id of the map</param>
        /// <returns>Returns list of devices and their coordinates</returns>
        List<DeviceOnMap> GetDevices(int mapId);

        /// <summary>
        /// Adds device on map
        /// </summary>
        /// <param name="mapId">Id of the map</param>
        /// <param name="device">Device information</param>
        void AddDevice(int mapId, DeviceCoordinates device);

        /// <summary>
        /// Updates devices coordinates
        /// </summary>
        /// <param name="mapId">Id of the map</param>
        /// <param name="device">Device information</param>
        void UpdateDevicePosition(int mapId, DeviceCoordinates device);

        /// <summary>
        /// Gets information about map from database
        /// </summary>
        /// <param name="mapId">Id of the map</param>
        /// <returns>Structure which contains all information about map</returns>
        MapOptions GetMapOptions(int mapId);

        /// <summary>
        /// Updates map options
        /// </summary>
        /// <param name="mapId">Id of the map</param>
        /// <param name="options">Structure which contains all information about map</param>
        void UpdateMapOptions(int mapId, MapOptions options);

        /// <summary>
        /// Updates background image of the map
        /// </summary>
        /// <param name="mapId">Id of the map</param>
        /// <param name="backgroundImageId">background image identifier</param>
        /// <param name="contentType">image content type</param>
        /// <param name="devices">Devices</param>
        void UpdateBackground(int mapId, string backgroundImageId, string contentType, IEnumerable<DeviceCoordinates> devices);

        /// <summary>
        /// Deletes map from database
        /// </summary>
        /// <param name="mapId">Id of the map</param>
        void DeleteMap(int mapId);

        /// <summary>
        /// Deletes devices from the map
        /// </summary>
        /// <param name="mapId">Id of the map</param>
        /// <param name="deviceIds">Collection of deleted device ids</param>
        void DeleteDevices(int mapId, IEnumerable<string> deviceIds);

        /// <summary>
        /// Get the number of devices on the maps
        /// </summary>
        /// <returns>The number of devices on the maps</returns>
        int GetAmountOfDevicesOnTheMaps();

        /// <summary>
        /// Get the number of created maps
        /// </summary>
        /// <returns>The number of maps</returns>
        int GetAmountOfMaps();

        /// <summary>
        /// Get the number of active users from the past 24 hours
        /// </summary>
        /// <returns>The number of active users from the past 24 hours</returns>
        int GetAmountOfActivaUsers();
    }
}
