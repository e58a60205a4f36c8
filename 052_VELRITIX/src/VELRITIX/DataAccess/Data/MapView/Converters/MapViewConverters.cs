/*
 * Turns IDataReader results from the map-view queries into domain values: a background id, the
 * list of maps, every device's positions, one map's options, a count and one device row. Methods
 * that expect a single row call Read once and return null or 0 when there is none. List and
 * dictionary methods loop until the reader is exhausted. DeviceOnMapFrom reads only the current
 * row, so its caller advances the reader. The column names must match the aliases in
 * CommonQueries.
 */
using OBROVIK.DataAccess.DbController.Extensions;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.MapView;
using System;
using System.Collections.Generic;
using System.Data;

namespace VELRITIX.DataAccess.Data.MapView.Converters
{
    internal class MapViewConverters
    {
        #region Select commands

        internal static string BackgroundIdFrom(IDataReader reader)
        {
            // No row means no map with that id, so the caller gets null rather than an exception.
            // Any rows after the first are ignored.
            if (!reader.Read())
            {
                return null;
            }

            return reader.GetString(reader.GetOrdinal("background_id"));
        }
        /// <summary>
        /// Reads rows from SelectMapsBaseInfo and builds one MapListInfo per map, in the order the
        /// query returns them.
        /// </summary>
        internal static List<MapListInfo> MapsBaseInfoFrom(IDataReader reader)
        {
            List<MapListInfo> mapList = new List<MapListInfo>();

            while (reader.Read())
            {
                var mapInfo = new MapListInfo()
                {
                    Id = reader.GetInt32(reader.GetOrdinal("id")),
                    Name = reader.GetString(reader.GetOrdinal("name")),
                    GroupId = reader.GetInt32(reader.GetOrdinal("view_id")),
                    GroupName = reader.GetString(reader.GetOrdinal("group_name")),
                    DevicesAmount = reader.GetInt32(reader.GetOrdinal("devices_amount")),
                };

                mapList.Add(mapInfo);
            }

            return mapList;
        }

        internal static Dictionary<string, List<(int mapId, double X, double Y)>> GetAllDevicesPositionsOnAllMaps(IDataReader reader)
        {
            var results = new Dictionary<string, List<(int mapId, double X, double Y)>>();

            while (reader.Read())
            {
                // Device ids are lowercased, so rows for "ABC" and "abc" merge under the key
                // "abc". Callers must look up keys in lowercase.
                var deviceId = reader.GetString(reader.GetOrdinal("device_id")).ToLowerInvariant();

                // The first row for a device creates its list, and later rows append to it. A
                // device placed on maps 3 and 7 ends up with two entries.
                if (!results.TryGetValue(deviceId, out var mapPositions))
                {
                    results[deviceId] = mapPositions = new List<(int mapId, double X, double Y)>();
                }

                mapPositions.Add((
                    mapId: reader.GetInt32(reader.GetOrdinal("map_id")),
                    X: reader.GetDouble(reader.GetOrdinal("x_coordinate")),
                    Y: reader.GetDouble(reader.GetOrdinal("y_coordinate"))));
            }

            return results;
        }
        /// <summary>
        /// Expects the mv.* columns plus group_name from SelectMapOptions. It returns null when the
        /// map id matched nothing.
        /// </summary>
        internal static MapOptions MapOptionsFrom(IDataReader reader)
        {
            if (!reader.Read())
            {
                return null;
            }

            return new MapOptions()
            {
                MapName = reader.GetString(reader.GetOrdinal("name")),
                GroupId = reader.GetInt32(reader.GetOrdinal("group_id")),
                GroupName = reader.GetString(reader.GetOrdinal("group_name")),
                BackgroundImageId = reader.GetString(reader.GetOrdinal("background_id")),
                BackgroundContentType = reader.GetString(reader.GetOrdinal("background_content_type")),
                ShowDeviceImage = reader.GetBoolean(reader.GetOrdinal("show_image")),
                ShowModelname = reader.GetBoolean(reader.GetOrdinal("show_model_name")),
                ShowIpOrHost = reader.GetBoolean(reader.GetOrdinal("show_ip_or_host")),
                ShowHostname = reader.GetBoolean(reader.GetOrdinal("show_host_name")),
                ShowStatus = reader.GetBoolean(reader.GetOrdinal("show_status")),
            };
        }
        #endregion

        #region Diagnostic Summary Report
        internal static int ConvertCount(IDataReader dataReader)
        {
            // The loop acts as an if: it returns the count from the first row, and 0 when the
            // reader yields no row.
            while (dataReader.Read())
            {
                return dataReader.GetInt32(dataReader.GetOrdinal("count"));
            }

            return 0;
        }
        #endregion

        /// <summary>
        /// Does not call Read. It maps the row the reader is currently on, using the columns of
        /// SelectGroupDevices or SelectAllDevices.
        /// </summary>
        public static DeviceOnMap DeviceOnMapFrom(IDataReader reader)
        {
            var deviceOnMap = new DeviceOnMap();

            ((DeviceCoordinates)deviceOnMap).DeviceId = reader.GetString(reader.GetOrdinal("device_id"));
            deviceOnMap.IpAddress = reader.GetString(reader.GetOrdinal("ip_address"));
            deviceOnMap.HostName = reader.GetString(reader.GetOrdinal("host_name"));
            deviceOnMap.ModelName = reader.GetString(reader.GetOrdinal("model_name"));
            deviceOnMap.SerialNumber = reader.GetString(reader.GetOrdinal("serial_number"));
            // The status column is read as a byte and cast directly. A value with no matching
            // DeviceStatus member passes through as a bare number.
            deviceOnMap.Status = (DeviceStatus)reader.GetByte(reader.GetOrdinal("status"));
            // Convert.ToBoolean accepts either a boolean or a numeric column value. For a number,
            // any nonzero value gives true.
            deviceOnMap.IsUsbDevice = Convert.ToBoolean(reader["is_local_device_agent"]);

            return deviceOnMap;
        }
    }
}
