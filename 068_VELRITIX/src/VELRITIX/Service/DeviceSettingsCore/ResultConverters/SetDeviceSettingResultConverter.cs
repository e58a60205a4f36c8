/*
 * Turns the responses to a set-settings request into a status for each property id. Each response
 * is first converted through the base table. InvalidValue is downgraded to NotSupported when the
 * device info does not list the property as supported. Responses for parent ids on two fixed lists
 * then add statuses for their child settings, taken from the requested values. A child's status
 * comes from its parent's list, fax firmware presence or per-child extended results. Throughout,
 * the first status recorded for an id is kept and later ones are dropped.
 */
using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Service.DeviceSettingsCore.ResultConverters.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DeviceSettingsCore.ResultConverters;

public class SetDeviceSettingResultConverter : DeviceSettingResultConverter, ISetDeviceSettingsResultConverter
{
    private readonly Lazy<ILogger<ISetDeviceSettingsResultConverter>> _logger = IoC.Instance().GetLazy<ILogger<ISetDeviceSettingsResultConverter>>();
    /// <summary>
    /// Parent ids whose child settings are judged by fax firmware presence, or by per-child
    /// extended results when the response has them.
    /// </summary>
    private readonly List<int> _extendedDeviceSettingIndex = [6151, 6153, 6154, 6219, 6234, 6235, 6236, 6237, 6238, 6172];
    /// <summary>
    /// Parent ids whose requested child settings are all reported NoError when the response has no
    /// extended result.
    /// </summary>
    private readonly List<int> _unsupportedDeviceSettings = [10123, 10460, 10133, 6207, 6208, 6209, 60357, 60128, 60129, 20202, 6179];

    public SetDeviceSettingResultConverter() { }

    public Dictionary<int, OperationStatusInfo> Convert(DeviceSettingsValues settingsValues, DeviceSettingsDeviceInfo deviceSettingsInformation, List<object> responseResults)
    {
        var operationsStatus = new Dictionary<int, OperationStatusInfo>();

        var resultEntry = new KeyValuePair<int?, OperationStatusInfo>();

        foreach (var results in responseResults)
        {
            // Items that are not ResultEventArgs never reach the uses of response below, because
            // the base Convert(object) call on the next line throws for them first.
            var response = results as ResultEventArgs;

            resultEntry = GetUnsupportedConverterResult(results);

            // The key comes from the response's ProperyID, which the List<int>.Contains calls
            // below show is an int, so Key always has a value here.
            if (resultEntry.Value == OperationStatusInfo.InvalidValue &&
                !deviceSettingsInformation.SupportedProperties.ContainsKey(resultEntry.Key!.Value))
            {
                resultEntry = new KeyValuePair<int?, OperationStatusInfo>(resultEntry.Key, OperationStatusInfo.NotSupported);
            }

            // When several responses carry the same property id, the first status wins.
            if (!operationsStatus.ContainsKey(resultEntry.Key!.Value))
            {
                operationsStatus.Add(resultEntry.Key!.Value, resultEntry.Value);
            }

            if (_unsupportedDeviceSettings.Contains(response.ProperyID) && settingsValues.ContainsKey(response.ProperyID))
            {
                if (response.ExtendedResult == null)
                {
                    foreach (var setting in settingsValues.GetValueOrDefault(response.ProperyID) as DeviceSettingsValues)
                    {
                        // Each child is reported NoError whatever status its parent received
                        // above.
                        resultEntry = Convert(setting.Key, true, "");
                        // A child id already in the result keeps its first status.
                        if (!CheckOnDuplicateSetting(operationsStatus, resultEntry))
                        {
                            operationsStatus.Add(resultEntry.Key!.Value, resultEntry.Value);
                        }
                    }
                }
            }
            else if (_extendedDeviceSettingIndex.Contains(response.ProperyID) && settingsValues.ContainsKey(response.ProperyID))
            {
                if (response.ExtendedResult == null)
                {
                    foreach (var setting in settingsValues.GetValueOrDefault(response.ProperyID) as DeviceSettingsValues)
                    {
                        if (!operationsStatus.ContainsKey(setting.Key))
                        {
                            // Odd child ids are checked against FaxFirmware1 and even ones against
                            // FaxFirmware2; for example id 7 uses FaxFirmware1 and id 8 uses
                            // FaxFirmware2.
                            if (setting.Key % 2 != 0)
                            {
                                resultEntry = GetUnsupportedExtendedSettingConverterResult(setting.Key, !string.IsNullOrEmpty(deviceSettingsInformation.Device.FaxFirmware1));
                            }
                            else
                            {
                                resultEntry = GetUnsupportedExtendedSettingConverterResult(setting.Key, !string.IsNullOrEmpty(deviceSettingsInformation.Device.FaxFirmware2));
                            }

                            operationsStatus.Add(resultEntry.Key!.Value, resultEntry.Value);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < response.ExtendedResult.Count; i++)
                    {
                        // A null entry, or one that is not an ErrorResult, becomes null and is
                        // converted as a success below.
                        var result = response.ExtendedResult[i] as ErrorResult;
                        // Child ids are the parent id times 100 plus a 1-based position: for
                        // parent 6151, entry i = 2 becomes 6151 * 100 + 3 = 615103.
                        int propertyId = response.ProperyID * 100 + (i + 1);

                        if (!operationsStatus.ContainsKey(propertyId))
                        {
                            resultEntry = GetExtendedSettingConverterResult(propertyId, result);
                            operationsStatus.Add(resultEntry.Key!.Value, resultEntry.Value);
                        }
                    }
                }
            }
        }

        return operationsStatus;
    }

    /// <summary>
    /// Converts each response through the base table and keeps the first status per id, with none
    /// of the supported-property, child or fax handling of the other overload.
    /// </summary>
    public Dictionary<int, OperationStatusInfo> Convert(List<int> deviceSettingsKeys, List<object> responseResults)
    {
        var operationsStatus = new Dictionary<int, OperationStatusInfo>();

        foreach (var results in responseResults)
        {
            var resultEntry = GetUnsupportedConverterResult(results);

            if (!operationsStatus.ContainsKey(resultEntry.Key!.Value))
            {
                operationsStatus.Add(resultEntry.Key!.Value, resultEntry.Value);
            }
        }

        return operationsStatus;
    }

    /// <summary>
    /// Returns true and logs a warning when the id already has a status, so the caller skips adding
    /// the new one.
    /// </summary>
    private bool CheckOnDuplicateSetting(Dictionary<int, OperationStatusInfo> operationsStatus, KeyValuePair<int?, OperationStatusInfo> resultEntry)
    {
        if (operationsStatus.ContainsKey(resultEntry.Key!.Value))
        {
            _logger.Value.LogWarning("SetDeviceSettings(). Set setting on device duplication id. Property id - {0}, Error - {1}", resultEntry.Key, resultEntry.Value);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Logs a warning for any status other than NoError, which is the success status.
    /// </summary>
    private KeyValuePair<int?, OperationStatusInfo> GetUnsupportedConverterResult(object response)
    {
        var convertedResult = Convert(response);

        if (convertedResult.Value != OperationStatusInfo.NoError)
        {
            _logger.Value.LogWarning("SetDeviceSettings(). Set setting on device was failed. Property id - {0}, Error - {1}", convertedResult.Key, convertedResult.Value);
        }

        return convertedResult;
    }

    /// <summary>
    /// The flag alone decides the outcome: true gives NoError, false sends "Not supported", which
    /// hits the exact key and gives NotSupported.
    /// </summary>
    private KeyValuePair<int?, OperationStatusInfo> GetUnsupportedExtendedSettingConverterResult(int settingProperty, bool isExtendedFuncFilterSupported)
    {
        var convertedResult = new KeyValuePair<int?, OperationStatusInfo>();

        if (isExtendedFuncFilterSupported)
        {
            convertedResult = Convert(settingProperty, true, "");
        }
        else
        {
            convertedResult = Convert(settingProperty, false, "Not supported");
        }

        if (convertedResult.Value != OperationStatusInfo.NoError)
        {
            _logger.Value.LogWarning("SetDeviceSettings(). Set setting on device was failed. Property id - {0}, Error - {1}", convertedResult.Key, convertedResult.Value);
        }

        return convertedResult;
    }

    /// <summary>
    /// A null ErrorResult means the child succeeded; otherwise its ErrorString goes through the
    /// full table lookup, so an unmatched or null string ends as InvalidValue.
    /// </summary>
    private KeyValuePair<int?, OperationStatusInfo> GetExtendedSettingConverterResult(int settingProperty, ErrorResult response)
    {
        var convertedResult = new KeyValuePair<int?, OperationStatusInfo>();

        if (response == null)
        {
            convertedResult = Convert(settingProperty, true, "");
        }
        else
        {
            convertedResult = Convert(settingProperty, false, response.ErrorString);
        }

        if (convertedResult.Value != OperationStatusInfo.NoError)
        {
            _logger.Value.LogWarning("SetDeviceSettings(). Set setting on device was failed. Property id - {0}, Error - {1}", convertedResult.Key, convertedResult.Value);
        }

        return convertedResult;
    }
}
