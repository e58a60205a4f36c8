/*
 * Reads a device's advanced settings and its grid-bound settings with one batched property
 * request, and turns each response into a UI-ready value. GetAdvancedSettings merges the
 * advanced-setting ids with every id listed in the grids and asks the controller for all of them.
 * It then routes each response: grid ids become one-entry rows in a list stored under their grid
 * id, and the other ids are written straight into the flat settings. AppendResponse converts a
 * single property and carries one overall status through every call, so a later success never
 * resets an earlier failure.
 */
using DeviceAdapters;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Service.DeviceSettingsCore.ResultConverters;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Collections;
using System.Collections.Concurrent;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors
{
    public class DeviceAdvancedSettingsExtractor
    {
        /// <summary>
        /// Passed as the bulkSize argument of the controller's GetProperties call.
        /// </summary>
        private static readonly int maxSettingRequestSize = 40;

        /// <summary>
        /// Resolved from the IoC container the first time Value is read, not at construction.
        /// </summary>
        private readonly Lazy<ILogger<DeviceAdvancedSettingsExtractor>> logger = IoC.Instance().GetLazy<ILogger<DeviceAdvancedSettingsExtractor>>();

        private GetDeviceSettingsResultConverter getDeviceSettingsResultConverter;

        public DeviceAdvancedSettingsExtractor()
        {
            getDeviceSettingsResultConverter = new GetDeviceSettingsResultConverter();
        }

        public GetDeviceSettingsResult GetAdvancedSettings(IDeviceController controller, Dictionary<int, DeviceAdvancedSettingInfo> deviceAdvancedInfos, Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> grids)
        {
            GetDeviceSettingsResult result = new GetDeviceSettingsResult();
            PropertyValueMapper propertyValueMapper = new PropertyValueMapper();

            // Both sets are HashSets, so an id present in the advanced map and in a grid is
            // requested only once.
            HashSet<int> propertyIdsFromCommonGrids = GetPropertyIdsFromCommonGrids(grids);
            HashSet<int> allPropertyIdsToRequest = GetAllPropertyIdsToRequest(deviceAdvancedInfos, propertyIdsFromCommonGrids);

            ConcurrentDictionary<int, RequestResult> propertyResults = controller.GetProperties(
                ids: allPropertyIdsToRequest,
                logger: logger.Value,
                bulkSize: maxSettingRequestSize);

            PropertiesConverterService propertiesConverter = new PropertiesConverterService();

            // ConcurrentDictionary enumeration has no guaranteed order, so the row order inside
            // each grid list follows whatever order this loop yields.
            foreach (KeyValuePair<int, RequestResult> propertyResult in propertyResults)
            {
                // Grid membership wins: an id that is also in the advanced map is still stored
                // under its grid rather than in the flat settings.
                if (propertyIdsFromCommonGrids.Contains(propertyResult.Key))
                {
                    AppendPropertyFromCommonGrids(result, propertyResult, propertiesConverter, deviceAdvancedInfos, propertyValueMapper, grids);
                    continue;
                }

                // Property ids and grid ids share the keys of result.Settings: flat ids map to a
                // value, and grid ids map to a list.
                result.Status = AppendResponse(result.Status, result.Settings, propertyResult, propertiesConverter, deviceAdvancedInfos, propertyValueMapper);
            }

            return result;
        }

        private void AppendPropertyFromCommonGrids(
            GetDeviceSettingsResult result,
            KeyValuePair<int, RequestResult> propertyResult,
            PropertiesConverterService propertiesConverter,
            Dictionary<int, DeviceAdvancedSettingInfo> deviceAdvancedInfos,
            PropertyValueMapper propertyValueMapper,
            Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> grids)
        {
            // Linear scan of all grids; the first grid that lists the id is used.
            int? gridId = GetGridIdByPropertyIdFromAdvanced(propertyResult.Key, grids);

            if (gridId == null)
                return;

            DeviceSettingsValues singleSettingDto = new DeviceSettingsValues();

            // Each property gets its own DeviceSettingsValues holding just this one entry, so a
            // grid ends up as a list of single-value rows.
            result.Status = AppendResponse(result.Status, singleSettingDto, propertyResult, propertiesConverter, deviceAdvancedInfos, propertyValueMapper);

            if (!result.Settings.ContainsKey(gridId.Value))
            {
                var gridValue = new List<DeviceSettingsValues>();

                gridValue.Add(singleSettingDto);

                result.Settings.Add(gridId.Value, gridValue);

                return;
            }

            // If the grid id key already holds something other than a list, for example a flat
            // property with the same id, the cast gives null and the value is logged and dropped.
            List<DeviceSettingsValues> gridIdResult = result.Settings[gridId.Value] as List<DeviceSettingsValues>;

            if (gridIdResult == null)
            {
                logger.Value.LogError("GetAdvancedSettings gridIdResult is incorrect type gridId={0}", gridId.Value);

                return;
            }

            gridIdResult.Add(singleSettingDto);
        }

        private OperationStatusInfo AppendResponse(
            OperationStatusInfo result,
            DeviceSettingsValues values,
            KeyValuePair<int, RequestResult> response,
            PropertiesConverterService converter,
            Dictionary<int, DeviceAdvancedSettingInfo> deviceAdvancedInfos,
            PropertyValueMapper propertyValueMapper)
        {
            try
            {
                RequestResult propertyResponse = response.Value;

                if (propertyResponse != null)
                {
                    if (propertyResponse.IsSuccess())
                    {
                        // A registered converter takes precedence and skips the generic value
                        // normalisation and mapper below.
                        if (converter.ContainsConverter(response.Key))
                        {
                            values[response.Key] = converter.GetValue(response.Key, propertyResponse);

                            return result;
                        }

                        object? value = null;
                        object responseValue = propertyResponse.getValue();

                        // The raw value is normalised before mapping. Strings and ints pass
                        // through and enums become their name. A collection yields its first
                        // element, so [5, 7] gives 5 and an empty list gives null. Any other type
                        // stays null.
                        if (responseValue is string || responseValue is int)
                        {
                            value = responseValue;
                        }
                        else if (responseValue is Enum)
                        {
                            value = responseValue.ToString();
                        }
                        else if (responseValue is System.Collections.IEnumerable)
                        {
                            IEnumerator enumerator = (responseValue as System.Collections.IEnumerable).GetEnumerator();

                            if (enumerator.MoveNext() && enumerator.Current != null)
                            {
                                value = enumerator.Current;
                            }
                        }

                        // The indexer throws when the id came only from a grid and has no advanced
                        // info. The catch below then sets Failure and no value is written for that
                        // id.
                        PropertyInfo propertyInfo = deviceAdvancedInfos[response.Key].PropertyInfo;
                        values[response.Key] = propertyValueMapper.ConvertPropertyValueToUi(response.Key, propertyInfo, value);

                        return result;
                    }
                    else
                    {
                        // Only the first failed response sets the status; once it is no longer
                        // Success, later failures leave the existing code in place.
                        if (result == OperationStatusInfo.Success)
                        {
                            result = getDeviceSettingsResultConverter.Convert(propertyResponse);
                        }

                        // The key is still written, with null, so a failed property appears in the
                        // output instead of being missing.
                        values[response.Key] = null;
                    }
                }
                else
                {
                    // A missing response forces Failure, even if an earlier failure already set a
                    // more specific code.
                    result = OperationStatusInfo.Failure;
                    values[response.Key] = null;
                }
            }
            catch (Exception e)
            {
                logger.Value.LogError("GetAdvancedSettings(). Can't get advanced property - {0}. Exception - {1}", response.Key, e);
                // Any exception during conversion marks the whole result as failed, while
                // processing of the remaining properties continues.
                result = OperationStatusInfo.Failure;
            }

            return result;
        }

        private HashSet<int> GetPropertyIdsFromCommonGrids(Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> grids)
        {
            HashSet<int> result = new HashSet<int>();

            foreach (KeyValuePair<DeviceSettingsGridId, DeviceModelGridInfo> gridInfo in grids)
            {
                foreach (KeyValuePair<int, DeviceCommonSettingInfo> propertyInfo in gridInfo.Value.Properties)
                {
                    result.Add(propertyInfo.Key);
                }
            }

            return result;
        }

        private HashSet<int> GetAllPropertyIdsToRequest(Dictionary<int, DeviceAdvancedSettingInfo> deviceAdvancedInfos, HashSet<int> propertyIdsFromCommonGrids)
        {
            // Starts from a copy of the advanced ids; the union then adds the grid ids without
            // duplicates.
            HashSet<int> result = new HashSet<int>(deviceAdvancedInfos.Keys);
            result.UnionWith(propertyIdsFromCommonGrids);

            return result;
        }

        private int? GetGridIdByPropertyIdFromAdvanced(int propertyId, Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> grids)
        {
            foreach (KeyValuePair<DeviceSettingsGridId, DeviceModelGridInfo> gridInfo in grids)
            {
                foreach (KeyValuePair<int, DeviceCommonSettingInfo> propertyInfo in gridInfo.Value.Properties)
                {
                    if (propertyInfo.Key == propertyId)
                    {
                        // The grid enum value is cast to int so it can be used as a key in
                        // result.Settings.
                        return (int)gridInfo.Key;
                    }
                }
            }

            // Logged here, so the caller only has to skip the property when null is returned.
            logger.Value.LogError("Cannot find grid id for property id {0}", propertyId);

            return null;
        }

    }
}
