/*
 * Manages maps, each with options, an optional background image held in file storage, and devices
 * placed at X/Y coordinates. Background files are decoded with System.Drawing to learn their
 * format and pixel size. The format becomes the stored content type, and the size bounds device
 * positions when a background is replaced. Group checks use the view data access, and the
 * remaining calls pass straight to the map data access.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.MapView;
using VELRITIX.Service.MapView;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;

namespace VELRITIX.Service.MapView.Services
{
    public partial class MapViewService : IMapViewService
    {
        private ILogger _logger;
        private readonly IMapViewDataAccess _dataAccess;
        private readonly IViewDataAccess _viewDataAccess;

        public MapViewService(ILogger<MapViewService> logger,
            IMapViewDataAccess dataAccess,
            IViewDataAccess viewDataAccess)
        {
            _dataAccess = dataAccess;
            _viewDataAccess = viewDataAccess;
            _logger = logger;
        }

        /// <summary>
        /// Validates the options, checks the group, and writes the decoded content type onto the
        /// caller's object before the data access stores it.
        /// </summary>
        public async Task<int> CreateMap(MapOptions map, string user)
        {
            if (map == null) throw new ArgumentNullException(nameof(map));
            if (string.IsNullOrWhiteSpace(map.MapName)) throw new ArgumentOutOfRangeException(nameof(map.MapName));

            // Kan endast skapas med rot-grupp eller fritt placerad grupp
            if (map.GroupId != 1)
            {
                // Any group id other than 1 must resolve to an existing FreePlacement view. A
                // missing group also throws, and its name and type then appear as empty in the
                // message.
                var group = _viewDataAccess.GetViewBaseInfo(map.GroupId);
                if (group == null || group.ViewType != ViewType.FreePlacement)
                {
                    throw new NotSupportedException($"Group should exist and be fixed ({map.GroupId}, {group?.Name}, {group?.ViewType})");
                }
            }

            // Decoding the stored file both checks the format and yields the content type;
            // anything other than BMP, JPEG or PNG throws NotSupportedException here. A map
            // without a background image has nothing to decode.
            if (!string.IsNullOrEmpty(map.BackgroundImageId))
            {
                var backgroundImage = await UploadAsync(map.BackgroundImageId);

                map.BackgroundContentType = backgroundImage.ContentType;
            }

            return _dataAccess.CreateMap(map, user);
        }

        /// <summary>
        /// The content type comes from the stored map options and is not derived again from the
        /// bytes read.
        /// </summary>
        public async Task<MapBackground> GetBackground(int mapId)
        {
            var options = _dataAccess.GetMapOptions(mapId);
            try
            {
                var content = await FileStorageServiceHelper.ReadBinaryAsync(options.BackgroundImageId);

                return new MapBackground
                {
                    Content = content,
                    ContentType = options.BackgroundContentType
                };
            }
            catch (Exception e)
            {
                _logger.LogError(e, "GetBackground error");
                // Any read failure is logged with its original exception and reaches callers only
                // as FileNotFoundException carrying the image id.
                throw new FileNotFoundException(options.BackgroundImageId);
            }
        }

        /// <summary>
        /// The new image is decoded first, so an unreadable or unsupported file throws before
        /// anything is updated.
        /// </summary>
        public async Task EditMapBackground(int mapId, string backgroundImageId)
        {
            var image = await UploadAsync(backgroundImageId);

            // Only devices beyond the new right or bottom edge are pulled inside and sent with the
            // update. For example, with an 800x600 image a device at (900, 100) becomes (800,
            // 100), while one at (50, 50) is left out of the list.
            var devices = _dataAccess.GetDevices(mapId)
                .Where(x => x.X > image.Width || x.Y > image.Height)
                .Select(x =>
                {
                    // The device objects are changed in place, and Min leaves an axis that was
                    // already inside unchanged.
                    x.X = Math.Min(x.X, image.Width);
                    x.Y = Math.Min(x.Y, image.Height);
                    return x;
                })
                .ToList();

            _dataAccess.UpdateBackground(mapId, backgroundImageId, image.ContentType, devices);
        }

        public void DeleteMap(int mapId)
        {
            _dataAccess.DeleteMap(mapId);
        }

        public List<MapListInfo> GetMapList()
        {
            return _dataAccess.GetMapList();
        }

        /// <summary>
        /// Fetches the stored file by id and decodes it from memory to get its format and size.
        /// </summary>
        private async Task<FileProperties> UploadAsync(string fileId)
        {
            var bytes = await FileStorageServiceHelper.ReadBinaryAsync(fileId);
            using var stream = new MemoryStream(bytes);
            var properties = GetContentProperties(stream);
            return properties;
        }

        /// <summary>
        /// The result depends on the decoded bytes, not on a file name. BMP, JPEG and PNG are
        /// accepted, and any other format throws NotSupportedException after the image is disposed.
        /// </summary>
        private static FileProperties GetContentProperties(Stream stream)
        {
            using var img = Image.FromStream(stream);
            var props = new FileProperties { Height = img.Height, Width = img.Width };
            if (img.RawFormat.Equals(ImageFormat.Bmp))
            {
                props.ContentType = "image/bmp";
            }
            else if (img.RawFormat.Equals(ImageFormat.Jpeg))
            {
                props.ContentType = "image/jpg";
            }
            else if (img.RawFormat.Equals(ImageFormat.Png))
            {
                props.ContentType = "image/png";
            }
            else
            {
                throw new NotSupportedException();
            }

            return props;
        }

        public async Task<string> UploadBackgroundImage(Stream stream, string fileName)
        {
            GetContentProperties(stream);
            // Decoding read the stream forward, so it is rewound before saving, or the stored file
            // would lose those bytes. This requires a seekable stream.
            stream.Position = 0;

            return await FileStorageServiceHelper.SaveAsync(stream, fileName, FileType.MapView);
        }

        public List<DeviceOnMap> GetDevices(int mapId)
        {
            return _dataAccess.GetDevices(mapId);
        }

        public void AddDevice(int mapId, DeviceCoordinates request)
        {
            _dataAccess.AddDevice(mapId: mapId, device: request);
        }

        public void EditDevicePosition(int mapId, DeviceCoordinates request)
        {
            _dataAccess.UpdateDevicePosition(mapId, request);
        }

        public MapOptions GetMapOptions(int mapId)
        {
            return _dataAccess.GetMapOptions(mapId);
        }

        /// <summary>
        /// Options are stored as given, without the group check or background decoding that
        /// CreateMap performs.
        /// </summary>
        public void EditMapOptions(int mapId, MapOptions options)
        {
            _dataAccess.UpdateMapOptions(mapId, options);
        }

        public void DeleteDevices(int mapId, IEnumerable<string> deviceIds)
        {
            _dataAccess.DeleteDevices(mapId, deviceIds);
        }
    }
}
