/*
 * Reads and writes map views and the device placements on them, opening a new database controller
 * for each public call through the private Execute helpers. Inputs are checked before any
 * connection opens. Statements whose target row must exist turn a zero affected-row count into
 * MapNotFoundException or ArgumentException. Most SQL is inline; only the map insert and the
 * device upsert come from the per-dialect provider chosen in the constructor. GetDevices merges a
 * device query with all stored placements to mark each device as placed here, placed on another
 * map, or left in its default state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AccountQueries;
using AddressBookSql;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.MapView;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.DataAccess.Data.MapView
{
    /// <inheritdoc/>
    public class MapViewDataAccess : BaseDataAccess, IMapViewDataAccess
    {
        /// <summary>
        /// Set once in the constructor and used only for the dialect-specific insert and upsert
        /// statements.
        /// </summary>
        private readonly QueryProviderBase _queryProvider;
        private static readonly ILogger _log = Logger.Create<MapViewDataAccess>();

        /// <inheritdoc/>
        public MapViewDataAccess() 
        {
            // The generic arguments are the common base type, then the SQL Server and Firebird
            // implementations; Settings decides which one is built.
            _queryProvider = DatabaseFactory.CreateQueryProvider<QueryProviderBase, MsSqlMapViewQueryProvider, FirebirdQueryProvider2>(Settings);
        }

        /// <inheritdoc/>
        public List<MapListInfo> GetMapList()
        {
            return Execute(dbController => dbController.Select<List<MapListInfo>>(
                @"SELECT mv.""id"", mv.""name"", 
                    vt.""name"" AS ""group_name"", vt.""view_id"",
                    (SELECT COUNT(mvd.""device_id"") FROM ""MapViewDevices"" mvd WHERE mvd.""map_id"" = mv.""id"") AS ""devices_amount""
                FROM ""MapView"" mv
                    LEFT JOIN ""ViewTree"" vt ON vt.""view_id"" = mv.""group_id""  ",
                MapViewReaderMapper.ReadMapList));
        }

        /// <inheritdoc/>
        public MapOptions GetMapOptions(int mapId)
        {
            return Execute(dbController => GetMapOptions(dbController, mapId));
        }

        /// <inheritdoc/>
        public int CreateMap(MapOptions map, string user)
        {
            if (map == null)
            {
                throw new ArgumentNullException(nameof(map));
            }

            if (string.IsNullOrWhiteSpace(map.MapName))
            {
                throw new ArgumentException("MapName is empty");
            }

            // Both flags must be true; for example ShowIpOrHost true with ShowModelname false
            // throws here, before any connection is opened.
            if (!(map.ShowIpOrHost && map.ShowModelname))
            {
                _log.LogError("CreateMap sql error");
                throw new ConstraintException("Device details 'model name' and 'ip address' must be enabled.");
            }

            return Execute(dbController =>
            {
                try
                {
                    // The scalar is the id produced by the provider's insert, unboxed straight to
                    // int, so the provider must return it as a boxed int.
                    return (int)dbController.ExecuteScalar(_queryProvider.GetInsertMapSql(), MapViewParamsHelper.CreateInsertMapParameters(dbController, map, user));
                }
                catch (Exception ex) when (IsUniqueConstraintViolationException(ex))
                {
                    // The when filter lets every other exception pass through unchanged; only a
                    // duplicate-name violation is logged and replaced by ConstraintException.
                    _log.LogError(ex, "CreateMap sql error");
                    throw new ConstraintException($"Name {map.MapName} is already exists");
                }

            });
        }

        //------------------------------------------------------------------------------------
        private MapOptions GetMapOptions(IDbController dbController, int mapId)
        {
            // Shared by the public GetMapOptions and by GetDevices on the caller's controller; a
            // null result from Select becomes MapNotFoundException.
            return dbController.Select(
                       @"SELECT mv.* ,vt.""name"" AS ""group_name""
                FROM ""MapView"" mv
                    LEFT JOIN ""ViewTree"" vt ON vt.""view_id"" = mv.""group_id""
                WHERE mv.""id"" = @map_id",
                       MapViewParamsHelper.CreateMapIdParameters(dbController, mapId), MapViewReaderMapper.ReadMapOptions) ??
                   throw new MapNotFoundException(mapId);
        }

        /// <inheritdoc/>
        public List<DeviceOnMap> GetDevices(int mapId)
        {
            return Execute(dbController =>
            {
                // Loading the options first makes an unknown map throw before either device query
                // runs, and supplies the GroupId that picks the device query.
                var mapOptions = GetMapOptions(dbController, mapId);
                // GroupId 1 selects every device regardless of view membership; the group_id
                // parameter is still passed, but that query does not use it.
                var devices = dbController.SelectMultiple(mapOptions.GroupId == 1
                        ? @"SELECT
                d.""device_id"",
                dni.""ip_address"",
                dni.""host_name"",
                db.""serial_number"",
                db.""model_name"",
                d.""status"",
                d.""is_local_device_agent""
              FROM ""Device"" d
              INNER JOIN ""DeviceBaseInfo"" db ON db.""device_id"" = d.""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" AS dni ON d.""device_id"" = dni.""device_id"" AND d.""ip_address"" = dni.""ip_address"" "
                        : @"SELECT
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
              WHERE v.""view_id"" = @group_id",
                        new IDbDataParameter[] { dbController.CreateParameter("group_id", mapOptions.GroupId) },
                    MapViewReaderMapper.ReadDeviceOnMap);
                // Reads the placements of all maps at once, keyed by device id, each entry a
                // collection of (map id, x, y) tuples.
                var devicesOnMaps = dbController.Select(@"SELECT ""map_id"", ""device_id"", ""x_coordinate"", ""y_coordinate"" FROM ""MapViewDevices"" ", 
                    MapViewReaderMapper.ReadDeviceCoordinatesByDevice);

                foreach (var device in devices)
                {
                    // The lookup lower-cases the device id, so a match requires the dictionary
                    // keys to be in that same form. A device with no placement anywhere keeps its
                    // default StateOnMap.
                    if (devicesOnMaps.TryGetValue(device.DeviceId.ToLowerInvariant(), out var onMap))
                    {
                        // FirstOrDefault on a tuple returns (0, 0, 0) when there is no match,
                        // hence the Item1 > 0 test. Map ids must therefore be positive: a device
                        // on maps 3 and 5 is Placed when mapId is 5 and PlacedOnOtherMap when
                        // mapId is 7.
                        var onCurrentMap = onMap.FirstOrDefault(x => x.Item1 == mapId);
                        if (onCurrentMap.Item1 > 0)
                        {
                            device.StateOnMap = DeviceOnMapState.Placed;
                            device.X = onCurrentMap.Item2;
                            device.Y = onCurrentMap.Item3;
                        }
                        else
                        {
                            device.StateOnMap = DeviceOnMapState.PlacedOnOtherMap;
                        }
                    }
                }

                return devices;
            });
        }
        
        /// <inheritdoc/>
        public void AddDevice(int mapId, DeviceCoordinates device)
        {
            if (device == null)
            {
                throw new ArgumentNullException(nameof(device));
            }

            if (string.IsNullOrWhiteSpace(device.DeviceId))
            {
                throw new ArgumentException("DeviceId is empty");
            }

            // The statement is an update-or-insert, so adding a device already on the map moves it
            // instead of failing.
            Execute(dbController => dbController.ExecuteNonQuery(_queryProvider.GetUpsertDeviceCoordinatesSql(), MapViewParamsHelper.CreateDeviceCoordinatesParameters(dbController, mapId, device)));
        }
        
        /// <inheritdoc/>
        public void UpdateDevicePosition(int mapId, DeviceCoordinates device)
        {
            if (device == null)
            {
                throw new ArgumentNullException(nameof(device));
            }

            if (string.IsNullOrWhiteSpace(device.DeviceId))
            {
                throw new ArgumentException("DeviceId is empty");
            }

            Execute(dbController =>
            {
                // Unlike AddDevice, this plain UPDATE never creates a placement; zero affected
                // rows means the device is not on this map.
                if (dbController.ExecuteNonQuery(
                    @"UPDATE ""MapViewDevices""
                SET ""x_coordinate"" = @x_coordinate,
                    ""y_coordinate"" = @y_coordinate
                WHERE ""map_id"" = @map_id
                AND ""device_id"" = @device_id",
                    MapViewParamsHelper.CreateDeviceCoordinatesParameters(dbController, mapId, device)) == 0)
                {
                    throw new ArgumentException($"Device {device.DeviceId} does not exist on the map {mapId}");
                }
            });
        }

        /// <inheritdoc/>
        public void UpdateMapOptions(int mapId, MapOptions map)
        {
            if (map == null)
            {
                throw new ArgumentNullException(nameof(map));
            }

            if (string.IsNullOrWhiteSpace(map.MapName))
            {
                throw new ArgumentException("MapName is empty");
            }

            if (!(map.ShowIpOrHost && map.ShowModelname))
            {
                _log.LogError("UpdateMapOptions sql error");
                throw new ConstraintException("Device details 'model name' and 'ip address' must be enabled.");
            }

            Execute(dbController =>
            {
                try
                {
                    // A zero row count means no map has this id; renaming to a name already in use
                    // instead raises the unique violation handled below.
                    if (dbController.ExecuteNonQuery(
                            @"UPDATE ""MapView""
                SET ""name"" = @name,
                    ""show_image"" = @show_image,
                    ""show_model_name"" = @show_model_name,
                    ""show_ip_or_host"" = @show_ip_or_host,
                    ""show_host_name"" = @show_host_name,
                    ""show_status"" = @show_status
                WHERE ""id"" = @map_id",
                            MapViewParamsHelper.CreateUpdateMapParameters(dbController, mapId, map)) == 0)
                    {
                        throw new MapNotFoundException(mapId);
                    }
                }
                catch (Exception ex) when (IsUniqueConstraintViolationException(ex))
                {
                    _log.LogError(ex, "UpdateMapOptions sql error");
                    throw new ConstraintException($"Name {map.MapName} is already exists");
                }

            });
        }

        /// <inheritdoc/>
        public void UpdateBackground(int mapId, string backgroundImageId, string contentType, IEnumerable<DeviceCoordinates> devices)
        {
            // Whitespace-only values are rejected here too, with ArgumentNullException rather than
            // ArgumentException.
            if (string.IsNullOrWhiteSpace(backgroundImageId))
            {
                throw new ArgumentNullException(nameof(backgroundImageId));
            }

            if (string.IsNullOrWhiteSpace(contentType))
            {
                throw new ArgumentNullException(nameof(contentType));
            }

            Execute(dbController =>
            {
                // The background change and all device moves share one transaction; Commit is
                // reached only when every statement succeeds, and a throw leaves the transaction
                // uncommitted.
                dbController.BeginTransaction();
                if (dbController.ExecuteNonQuery(
                        @"UPDATE ""MapView""
                SET ""background_id"" = @background_id,
                    ""background_content_type"" = @background_content_type
                WHERE ""id"" = @map_id",
                        MapViewParamsHelper.CreateBackgroundParameters(dbController, mapId, backgroundImageId, contentType)) == 0)
                {
                    throw new MapNotFoundException(mapId);
                }

                // A device not placed on this map updates zero rows and is skipped silently,
                // unlike in UpdateDevicePosition.
                foreach (var device in devices)
                {
                    dbController.ExecuteNonQuery(
                        @"UPDATE ""MapViewDevices""
                SET ""x_coordinate"" = @x_coordinate,
                    ""y_coordinate"" = @y_coordinate
                WHERE ""map_id"" = @map_id
                AND ""device_id"" = @device_id", 
                        MapViewParamsHelper.CreateDeviceCoordinatesParameters(dbController, mapId, device));
                }

                dbController.Commit();
            });
        }

        /// <inheritdoc/>
        public void DeleteMap(int mapId)
        {
            Execute(dbController =>
            {
                // A zero row count means the map did not exist, so the delete is reported as
                // MapNotFoundException.
                if (dbController.ExecuteNonQuery(
                        @"DELETE FROM ""MapView""
                WHERE ""id"" = @map_id", 
                        MapViewParamsHelper.CreateMapIdParameters(dbController, mapId)) == 0)
                {
                    throw new MapNotFoundException(mapId);
                }
            });
        }

        /// <inheritdoc/>
        public void DeleteDevices(int mapId, IEnumerable<string> deviceIds)
        {
            if (deviceIds == null)
            {
                throw new ArgumentNullException(nameof(deviceIds));
            }

            Execute(dbController =>
            {
                // ToArray enumerates deviceIds once. The helper takes the statement as a template
                // and returns the final Query text together with its ParametersArray for the
                // @deviceIds list.
                var query = MapViewParamsHelper.CreateDeviceIdListParameters(dbController, mapId, deviceIds.ToArray(),
                    @"DELETE FROM ""MapViewDevices""
                      WHERE ""map_id"" = @map_id
                        AND ""device_id"" IN (@deviceIds)");
                dbController.ExecuteNonQuery(query.Query, query.ParametersArray);
            });
        }

        /// <summary>
        /// Adapts a void action to Execute&lt;int&gt; and discards the dummy result, so both forms
        /// share the same controller lifetime.
        /// </summary>
        private void Execute(Action<IDbController> action)
        {
            Execute<int>(dbController =>
            {
                action.Invoke(dbController);
                return default;
            });
        }
        
        private T Execute<T>(Func<IDbController, T> func)
        {
            // Each call gets its own controller, disposed when func returns or throws, so nothing
            // carries over between public calls; GetDevices runs all three of its queries on this
            // one controller.
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return func.Invoke(dbController);
            }
        }

        /// <summary>
        /// Recognises one provider-specific error number each for SQL Server and Firebird; any
        /// other exception type or number returns false.
        /// </summary>
        private static bool IsUniqueConstraintViolationException(Exception ex) =>
            // SqlServer
            (ex is System.Data.SqlClient.SqlException sqlEx && sqlEx.Number == 2627)
            // Firebird
            || (ex is FirebirdSql.Data.FirebirdClient.FbException fbEx && fbEx.ErrorCode == 335544665);
        
        /// <inheritdoc/>
        public int GetAmountOfDevicesOnTheMaps() =>
            Execute(dbController => dbController.Select("SELECT COUNT(*) AS \"count\" FROM \"MapViewDevices\"",
                MapViewReaderMapper.ReadCount));

        /// <inheritdoc/>
        public int GetAmountOfMaps() =>
            Execute(dbController => dbController.Select("SELECT COUNT(*) AS \"count\" FROM \"MapView\"",
                MapViewReaderMapper.ReadCount));

        /// <inheritdoc/>
        public int GetAmountOfActivaUsers() =>
            Execute(dbController => dbController.Select("SELECT COUNT(DISTINCT \"user\") AS \"count\" FROM \"MapView\"",
                MapViewReaderMapper.ReadCount));

    }
}
