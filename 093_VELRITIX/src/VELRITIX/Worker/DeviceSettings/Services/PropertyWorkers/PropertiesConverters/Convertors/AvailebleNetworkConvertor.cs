/*
 * Maps the device's network-type strings to AVAILABLE_NETWORK_TYPE values for ArrayEnumConvertor.
 * The one table is used both ways: device strings become enum values on read, and enum values
 * become these strings before a set.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.BaseConvertors;


namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors;

internal class AvailebleNetworkConvertor : ArrayEnumConvertor<AVAILABLE_NETWORK_TYPE>
{
    protected override Dictionary<string, AVAILABLE_NETWORK_TYPE> Map => _googleCloudNetworkValuesMap;

    /// <summary>
    /// Keys must match the device text exactly. The reverse lookup takes the first key whose value
    /// matches, so each enum value appears once here.
    /// </summary>
    private static readonly Dictionary<string, AVAILABLE_NETWORK_TYPE> _googleCloudNetworkValuesMap = new Dictionary<string, AVAILABLE_NETWORK_TYPE>
    {
        { "Wi-Fi Direct",  AVAILABLE_NETWORK_TYPE.WIFIDIRECT},
        { "Wired",  AVAILABLE_NETWORK_TYPE.WIRED },
        { "Wireless",  AVAILABLE_NETWORK_TYPE.WIRELESS},
    };
}
