using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Communication.Helpers;

namespace VELRITIX.Worker.DeviceSettings.Services.Converters;

/// <summary>
/// IPv4 Filter Object converter
/// </summary>
public class IPv4FilterConverter : ConverterInfo
{
    #region Properties

    /// <summary>
    /// Shared by all instances; the converter keeps no other state.
    /// </summary>
    private static readonly ILogger<IPv4FilterConverter> mLogger = Logger.Create<IPv4FilterConverter>();

    /// <summary>
    /// Base cfgId for the IPv4 filter
    /// </summary>
    private const int cfgIdBase = 10041000;
    /// <summary>
    /// IP Address property cfgId
    /// </summary>
    private const int cfgIPAddress = 1;
    /// <summary>
    /// SubnetMask Property cfgId
    /// </summary>
    private const int cfgSubnetMask = 2;
    /// <summary>
    /// ListAvailableNetwork property cfgId
    /// </summary>
    private const int cfgListAvailableNetwork = 3;
    /// <summary>
    /// Supported services filter cfgId
    /// </summary>
    private const int cfgServicesFilter = 4;

    #endregion


    #region IConverter implementation

    /// <inheritdoc cref="ConverterInfo.MsteToUi(object, Byte)"/>
    public override object? MsteToUi(object msteValue, Byte spType)
    {
        // Check if received msteValue is a list of filters
        List<IPv4Filter>? filters = (msteValue as IEnumerable)?.Cast<IPv4Filter>().ToList();
        if (filters is null)
        {
            mLogger.LogWarning("MsteToUi(): Received value is not an array of IPv4 filter elements");
            return null;
        }

        // convert MSTE value list of filters to the UI complex property settings presentation
        DeviceSettingsValues fullValues = new();
        // Numbering starts at 1 and follows list order, so UiToMste can rebuild the list in the
        // same order.
        for (Int32 i = 0; i < filters.Count; i++)
        {
            // A null filter gives a null entry here, but its key is still added, so the numbering
            // stays continuous.
            DeviceSettingsValues? filterValues = IPv4FilterValues(filters[i], i + 1);
            fullValues.Add(IPv4FilterCfgId(i + 1), filterValues);
        }
        return fullValues;
    }

    /// <inheritdoc cref="ConverterInfo.UiToMste(object)"/>
    public override object? UiToMste(object uiValue)
    {
        // Try to deserialize uiValue to the value object
        try
        {
            // The UI sends the whole value as JSON text. Any parse failure rejects the entire
            // value rather than a single filter.
            uiValue = JsonConvert.DeserializeObject<DeviceSettingsValues>(uiValue.ToString()!)!;
        }
        catch
        {
            mLogger.LogWarning("UiToMste(): uiValue is not valid");
            return null;
        }

        // Check if received uiValue is a complex property
        DeviceSettingsValues? fullValues = uiValue as DeviceSettingsValues;
        if (fullValues is null)
        {
            mLogger.LogWarning("UiToMste(): Received value is not complex property");
            return null;
        }

        // Convert UI complex property value to the MSTE value list of filters
        List<IPv4Filter> filters = new();
        // Filters must be keyed 1..Count with no gaps. One missing number rejects every filter,
        // because Count stays the same while one expected key is absent.
        for (Int32 i = 0; i < fullValues.Count; i++)
        {
            Int32 filterCfgId = IPv4FilterCfgId(i + 1);
            if (!fullValues.ContainsKey(filterCfgId))
            {
                mLogger.LogWarning("UiToMste(): Received value doesn't contain filter " + (i + 1) + " property");
                return null;
            }

            // Convert filter DeviceSetting Values to the IPv4Filter format
            DeviceSettingsValues? filterValues = fullValues[filterCfgId] as DeviceSettingsValues;
            if (filterValues is null)
            {
                mLogger.LogWarning("UiToMste(): Received filter " + (i + 1) + " is not a complex property");
                return null;
            }

            IPv4Filter? filter = DeviceSettingsValuesToIPv4Filter(filterValues, i + 1);
            if (filter is null)
            {
                mLogger.LogWarning("UiToMste(): Unable to create ipv4 filter " + (i + 1) + " object");
                return null;
            }

            // Filters are only returned all together. The first failure makes the method return
            // null rather than a partial list.
            filters.Add(filter);
        }
        return filters;
    }

    #endregion


    #region Private methods
    /// <summary>
    /// Convert ipv4 filter MSTE structure to the UI settings
    /// </summary>
    /// <param name="filter">IPv4 filter structure</param>
    /// <param name="filterNumber">Order number of IPv4 filter starting with one</param>
    /// <returns>DeviceSetting Values format presentation for the selected IPv4 filter</returns>
    private DeviceSettingsValues? IPv4FilterValues(IPv4Filter filter, Int32 filterNumber)
    {
        if (filter is null)
        {
            mLogger.LogWarning($"IPv4FilterValues(): Received empty ipv4 filter {filterNumber} settings");
            return null;
        }

        // Convert optional services settings
        var optionalServicesValues = new List<KeyValuePair<string, bool>>
        {
            new("LPD", filter.LPD.GetValueOrDefault()),
            new("FTP", filter.FTP.GetValueOrDefault()),
            new("IPP", filter.IPP.GetValueOrDefault()),
            new("IPPS", filter.IPPS.GetValueOrDefault()),
            new("HTTP", filter.HTTP.GetValueOrDefault()),
            new("HTTPS", filter.HTTPS.GetValueOrDefault()),
            new("SNMP", filter.SNMP.GetValueOrDefault()),
            new("RAW_PORT", filter.RAW_PORT.GetValueOrDefault()),
            new("ThinPrint", filter.THINPRINT.GetValueOrDefault()),
            new("NETBEUI", filter.NETBEUI.GetValueOrDefault()),
            new("KM_WSDL", filter.KM_WSDL.GetValueOrDefault()),
            new("KM_WSDL_SSL", filter.KM_WSDL_SSL.GetValueOrDefault()),
            new("ESCL", filter.ESCL.GetValueOrDefault()),
            new("ESCL_SSL", filter.ESCL_SSL.GetValueOrDefault()),
            new("REST", filter.REST.GetValueOrDefault()),
            new("REST_SSL", filter.REST_SSL.GetValueOrDefault()),
            new("RFB", filter.RFB.GetValueOrDefault()),
            new("RFB_SSL", filter.RFB_SSL.GetValueOrDefault()),
            new("ENHANCED_RFB_SSL", filter.ENHANCED_RFB_SSL.GetValueOrDefault()),
            new("GCP_LOCAL_PRINT", filter.GCP_LOCAL_PRINT.GetValueOrDefault()),
            new("BONJOUR", filter.BONJOUR.GetValueOrDefault()),
            new("XJMF", filter.XJMF.GetValueOrDefault()),
            new("XJMF_TLS", filter.XJMF_TLS.GetValueOrDefault()),
            new("WSD", filter.WSD.GetValueOrDefault())
        };
        var optionalServicesList = new List<string>();
        foreach (var service in optionalServicesValues)
        {
            // Only allowed services are listed, so the UI receives the checked names only.
            if (service.Value is true)
            {
                optionalServicesList.Add(service.Key.ToString());
            }
        }

        // Convert list of available network to convert
        List<string> availableNetworkList = new List<string>();
        // A null network list is sent to the UI as an empty array.
        if (filter.ListAvailableNetwork is not null)
        {
            foreach (string network in filter.ListAvailableNetwork)
            {
                // The device names map to UI labels. A value not listed here is dropped without a
                // warning.
                switch (network)
                {
                    case "Wired":
                        availableNetworkList.Add("Wired network");
                        break;
                    case "Wireless":
                        availableNetworkList.Add("Wireless network");
                        break;
                    case "Wi-Fi Direct":
                        availableNetworkList.Add("Wi-Fi Direct network");
                        break;
                    case "None":
                        availableNetworkList.Add("None");
                        break;
                }
            }
        }

        // Fill the UI settings
        var uiValues = new DeviceSettingsValues();
        // Property ids for filter n are base + property * 100 + n. For example, the subnet mask of
        // filter 3 is 10041000 + 200 + 3 = 10041203. This keeps property ids distinct from filter
        // ids only while n stays below 100.
        uiValues.Add(IPv4FilterCfgId(cfgIPAddress, filterNumber), filter.IPAddress);
        uiValues.Add(IPv4FilterCfgId(cfgSubnetMask, filterNumber), filter.SubnetMask);
        // The network and service lists are stored as JSON string arrays, the form the reverse
        // conversion deserializes.
        uiValues.Add(IPv4FilterCfgId(cfgListAvailableNetwork, filterNumber), JsonHelpers.Serialize(availableNetworkList.ToArray()));
        uiValues.Add(IPv4FilterCfgId(cfgServicesFilter, filterNumber), JsonHelpers.Serialize(optionalServicesList.ToArray()));

        return uiValues;
    }

    /// <summary>
    /// Convert ipv4 filter UI settings to the MSTE strcture
    /// </summary>
    /// <param name="filter">IPv4 filter UI settings</param>
    /// <param name="filterNumber">Order number of IPv4 filter starting with one</param>
    /// <returns>IPv4Filter structure</returns>
    private IPv4Filter? DeviceSettingsValuesToIPv4Filter(DeviceSettingsValues filter, Int32 filterNumber)
    {
        if (filter is null)
        {
            // The message interpolates the null filter itself, not filterNumber.
            mLogger.LogWarning($"DeviceSettingsValuesToIPv4Filter(): Received empty filter {filter} settings");
            return null;
        }

        // Create IPv4Filter object
        var ipv4Filter = new IPv4Filter();

        // Convert IPAddress property
        var ipAddressCfgId = IPv4FilterCfgId(cfgIPAddress, filterNumber);
        if (filter.ContainsKey(ipAddressCfgId))
        {
            // A value that is not a string leaves the address null.
            ipv4Filter.IPAddress = filter[ipAddressCfgId] as string;
        }

        // Convert SubnetMask property
        var subnetMaskCfgId = IPv4FilterCfgId(cfgSubnetMask, filterNumber);
        if (filter.ContainsKey(subnetMaskCfgId))
        {
            ipv4Filter.SubnetMask = filter[subnetMaskCfgId] as string;
        }

        // Convert ListAvailableNetwork property
        var listAvailableNetworkCfgId = IPv4FilterCfgId(cfgListAvailableNetwork, filterNumber);
        if (filter.ContainsKey(listAvailableNetworkCfgId))
        {
            // Check the list of available network settings
            List<string>? availableNetworkList = JsonConvert.DeserializeObject<List<string>>((filter[listAvailableNetworkCfgId] as string)!);
            var newAvailableNetworkList = new List<string>();

            // Map the list of selected checkboxes to the available network settings
            if (availableNetworkList!.Count > 0)
            {
                foreach (var network in availableNetworkList)
                {
                    // Both the UI label and the device name are accepted, so values already in
                    // device form also convert. "None" is kept as the explicit None entry.
                    switch (network)
                    {
                        case "Wired network":
                        case "Wired":
                            newAvailableNetworkList.Add("Wired");
                            break;
                        case "Wireless network":
                        case "Wireless":
                            newAvailableNetworkList.Add("Wireless");
                            break;
                        case "Wi-Fi Direct network":
                        case "Wi-Fi Direct":
                            newAvailableNetworkList.Add("Wi-Fi Direct");
                            break;
                        case "None":
                            newAvailableNetworkList.Add("None");
                            break;
                    }
                }
            }
            else
            {
                // No networks checked in the UI is sent to the device as the explicit "None"
                // entry, not as an empty list.
                newAvailableNetworkList.Add("None");
            }

            ipv4Filter.ListAvailableNetwork = newAvailableNetworkList;
        }

        // Convert supported services optional settings
        var optionalServicesCfgId = IPv4FilterCfgId(cfgServicesFilter, filterNumber);
        if (filter.ContainsKey(optionalServicesCfgId))
        {
            // A missing key leaves every service flag unset (null). A present list sets every flag
            // explicitly to true or false.
            List<string>? optionalServices = JsonConvert.DeserializeObject<List<string>>((filter[optionalServicesCfgId] as string)!);
            ipv4Filter.LPD = optionalServices!.Contains("LPD");
            ipv4Filter.FTP = optionalServices!.Contains("FTP");
            ipv4Filter.IPP = optionalServices!.Contains("IPP");
            ipv4Filter.IPPS = optionalServices!.Contains("IPPS");
            ipv4Filter.HTTP = optionalServices!.Contains("HTTP");
            ipv4Filter.HTTPS = optionalServices!.Contains("HTTPS");
            ipv4Filter.SNMP = optionalServices!.Contains("SNMP");
            ipv4Filter.RAW_PORT = optionalServices!.Contains("RAW_PORT");
            // The UI name "ThinPrint" must match the spelling used in IPv4FilterValues.
            ipv4Filter.THINPRINT = optionalServices!.Contains("ThinPrint");
            ipv4Filter.NETBEUI = optionalServices!.Contains("NETBEUI");
            ipv4Filter.KM_WSDL = optionalServices!.Contains("KM_WSDL");
            ipv4Filter.KM_WSDL_SSL = optionalServices!.Contains("KM_WSDL_SSL");
            ipv4Filter.ESCL = optionalServices!.Contains("ESCL");
            ipv4Filter.ESCL_SSL = optionalServices!.Contains("ESCL_SSL");
            ipv4Filter.REST = optionalServices!.Contains("REST");
            ipv4Filter.REST_SSL = optionalServices!.Contains("REST_SSL");
            ipv4Filter.RFB = optionalServices!.Contains("RFB");
            ipv4Filter.RFB_SSL = optionalServices!.Contains("RFB_SSL");
            ipv4Filter.ENHANCED_RFB_SSL = optionalServices!.Contains("ENHANCED_RFB_SSL");
            ipv4Filter.GCP_LOCAL_PRINT = optionalServices!.Contains("GCP_LOCAL_PRINT");
            ipv4Filter.BONJOUR = optionalServices!.Contains("BONJOUR");
            ipv4Filter.XJMF = optionalServices!.Contains("XJMF");
            ipv4Filter.XJMF_TLS = optionalServices!.Contains("XJMF_TLS");
            ipv4Filter.WSD = optionalServices!.Contains("WSD");
        }

        return ipv4Filter;
    }

    /// <summary>
    /// Convert base IPv4 filter CfgId to the concrete filter cfgId using filter order number
    /// </summary>
    /// <param name="filterNumber">Order number of IPv4 filter</param>
    /// <returns>Concrete IPv4 filter CfgId</returns>
    private int IPv4FilterCfgId(int filterNumber)
    {
        return cfgIdBase + filterNumber;
    }

    /// <summary>
    /// Convert base IPv4 filter CfgId to the concrete cfgId using filter order number
    /// </summary>
    /// <param name="filterPropertyCfgId">IPv4 filter object property CfgId</param>
    /// <param name="filterNumber">Order number of IPv4 filter</param>
    /// <returns>Concrete IPv4 filter object property CfgId</returns>
    private int IPv4FilterCfgId(int filterPropertyCfgId, int filterNumber)
    {
        return cfgIdBase + (filterPropertyCfgId * 100) + filterNumber;
    }
    #endregion
}
