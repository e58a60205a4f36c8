/*
 * Turns rows from map-view query results into domain objects: map lists, map options, background
 * ids, counts, single devices and per-device coordinate lists. The single-result readers advance
 * the reader once themselves and return null or 0 when no row exists. ReadDeviceOnMap instead
 * reads the current row, so the caller must call Read first. Columns are looked up by name with
 * GetOrdinal, so each query must return these exact column names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.MapView;

namespace AccountQueries
{
    internal class MapViewReaderMapper
    {
        /// <summary>
        /// Only the first row is used, and no row gives null.
        /// </summary>
        internal static string ReadBackgroundId(IDataReader reader)
        {
            if(!reader.Read())
            { return null; }

            return reader.GetString(reader.GetOrdinal("background_id"));
           
        }        
        
        /// <summary>
        /// Reads every remaining row, and no rows give an empty list. GroupId comes from the
        /// view_id column here, while ReadMapOptions takes it from group_id.
        /// </summary>
        internal static List<MapListInfo> ReadMapList(IDataReader reader)
        {
            List<MapListInfo> maps = new List<MapListInfo>();

            while(reader.Read())
            {
                MapListInfo map = new MapListInfo
                {
                    Id = reader.GetInt32(reader.GetOrdinal("id")),
                    Name = reader.GetString(reader.GetOrdinal("name")),
                    GroupId = reader.GetInt32(reader.GetOrdinal("view_id")),
                    GroupName = reader.GetString(reader.GetOrdinal("group_name")),
                    DevicesAmount = reader.GetInt32(reader.GetOrdinal("devices_amount"))
                };
                maps.Add(map);
            }
            return maps;
        }
        
        internal static Dictionary<string, List<(int mapId, double xCoordinate, double yCoordinate)>> ReadDeviceCoordinatesByDevice(IDataReader reader)
        {
            Dictionary<string, List<(int mapId, double xCoordinate, double yCoordinate)>> result = new();

            while (reader.Read())
            {
                // Ids are lowercased with the invariant culture, so rows differing only in case
                // share one key. For example, rows ("ABC", map 1, 2.0, 3.0) and ("abc", map 2,
                // 5.0, 6.0) end up as two tuples under "abc", in reader order.
                string deviceId = reader.GetString(reader.GetOrdinal("device_id")).ToLowerInvariant();

                if (!result.TryGetValue(deviceId, out List<(int mapId, double xCoordinate, double yCoordinate)> coordinates))
                {
                    // The first row for a device creates its list, and later rows append to that
                    // same list through the out variable.
                    result[deviceId] = coordinates = new();
                }

                coordinates.Add((reader.GetInt32(reader.GetOrdinal("map_id")), reader.GetDouble(reader.GetOrdinal("x_coordinate")), reader.GetDouble(reader.GetOrdinal("y_coordinate"))));
            }

            return result;
        }

        internal static MapOptions ReadMapOptions(IDataReader reader)
        {
            if (!reader.Read())
            {
                return null;
            }
     
            return new MapOptions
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
                ShowStatus = reader.GetBoolean(reader.GetOrdinal("show_status"))
            };
        }

        internal static int ReadCount(IDataReader reader)
        {
            // The loop returns on the first row, so only one row is read, and an empty result
            // gives 0.
            while (reader.Read())
            {
                return reader.GetInt32(reader.GetOrdinal("count"));
            }
            return 0;
        }

        public static DeviceOnMap ReadDeviceOnMap(IDataReader reader)
        {
            DeviceOnMap device = new();
            
            device.DeviceId = reader.GetString(reader.GetOrdinal("device_id"));
            device.IpAddress = reader.GetString(reader.GetOrdinal("ip_address"));
            // host_name is the only column in this method that tolerates NULL, which is mapped to
            // an empty string.
            device.HostName = reader.IsDBNull(reader.GetOrdinal("host_name")) ? string.Empty : reader.GetString(reader.GetOrdinal("host_name"));
            device.ModelName = reader.GetString(reader.GetOrdinal("model_name"));
            device.SerialNumber = reader.GetString(reader.GetOrdinal("serial_number"));
            // The stored byte is cast to DeviceStatus without a range check, so an undefined value
            // passes through as a bare number.
            device.Status = (DeviceStatus) reader.GetByte(reader.GetOrdinal("status"));
            // Read through the indexer and Convert.ToBoolean, so the column may hold any type that
            // converts to a boolean, such as a bit or an integer.
            device.IsUsbDevice = Convert.ToBoolean(reader["is_local_device_agent"]);

            return device;
        }
    }
}
