/*
 * Supplies the text-to-enum map that the ArrayEnumConvertor base uses for available network types.
 * The static map is shared by all instances, and lookups are exact and case-sensitive under the
 * default string comparer.
 */
using System.Collections.Generic;
using ArrayConvertors;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

namespace DeviceAdapters;

class AvailableNetworkTypeConverter : ArrayEnumConvertor<AVAILABLE_NETWORK_TYPE>
{
    private static readonly Dictionary<string, AVAILABLE_NETWORK_TYPE> TheMap = new()
    {
        {"Wi-Fi Direct",AVAILABLE_NETWORK_TYPE.WifiDirect },
        {"Wired",AVAILABLE_NETWORK_TYPE.Wired },
        {"Wireless",AVAILABLE_NETWORK_TYPE.Wireless },
    };

    protected override Dictionary<string, AVAILABLE_NETWORK_TYPE> GetValueMap() => TheMap;

    
}
