using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.MapView;

namespace VELRITIX.Service.MapView.Services;

/// <summary>
/// Map and device-placement operations behind MapViewController, which registers the implementation
/// as a singleton.
/// </summary>
public interface IMapViewService
{
    /// <summary>
    ///     Gets a map list
    /// </summary>
    /// <returns>Returns list of <see cref="MapListInfo" />
    /// </returns>
    List<MapListInfo> GetMapList();

    /// <summary>
    ///     Uploads background image asynchronously
    /// </summary>
    /// <param name="stream">File stream</param>
    /// <param name="fileName">File name</param>
    Task<string> UploadBackgroundImage(Stream stream, string fileName);

    /// <summary>
    ///     Creates a new map
    /// </summary>
    /// <param name="map">Map options</param>
    /// <param name="user">User</param>
    /// <returns>Map id</returns>
    Task<int> CreateMap(MapOptions map, string user);

    /// <summary>
    ///     Gets map background image async
    /// </summary>
    /// <param name="mapId">Map id</param>
    /// <returns>Returns <see cref="MapBackground" /> map background image</returns>
    Task<MapBackground> GetBackground(int mapId);

    /// <summary>
    ///     Edits map's background
    /// </summary>
    /// <param name="mapId">Map id</param>
    /// <param name="backgroundImageId">Background image id</param>
    Task EditMapBackground(int mapId, string backgroundImageId);

    /// <summary>
    ///     Deletes map
    /// </summary>
    /// <param name="mapId">Map id</param>
    void DeleteMap(int mapId);

    /// <summary>
    ///     Gets device positions on a map
    /// </summary>
    /// <param name="mapId">Map id</param>
    /// <returns>Returns list of <see cref="DeviceOnMap" />.</returns>
    List<DeviceOnMap> GetDevices(int mapId);

    /// <summary>
    ///     Add device to specified map
    /// </summary>
    /// <param name="mapId">Map id</param>
    /// <param name="request">See <see cref="DeviceCoordinates" /></param>
    void AddDevice(int mapId, DeviceCoordinates request);

    /// <summary>
    ///     Edit device positions on the map
    /// </summary>
    /// <param name="mapId">Map id</param>
    /// <param name="request">See <see cref="DeviceCoordinates" /></param>
    void EditDevicePosition(int mapId, DeviceCoordinates request);

    /// <summary>
    ///     Gets specified map options
    /// </summary>
    /// <param name="mapId">Map id</param>
    /// <returns>
    ///     <see cref="MapOptions" />
    /// </returns>
    MapOptions GetMapOptions(int mapId);

    /// <summary>
    ///     Edits specified map options
    /// </summary>
    /// <param name="mapId">Map id</param>
    /// <param name="options">See <see cref="MapOptions" /></param>
    void EditMapOptions(int mapId, MapOptions options);

    /// <summary>
    ///     Delete devices specified by <paramref name="deviceIds"/> from a map <paramref name="mapId"/>
    /// </summary>
    /// <param name="mapId">Map id</param>
    /// <param name="deviceIds">Device ids</param>
    void DeleteDevices(int mapId, IEnumerable<string> deviceIds);
}
