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
/// IPv6 Filter Object converter
/// </summary>
public class IPv6FilterConverter : ConverterInfo
{
    #region Properties

    /// <summary>
    /// Shared by all instances; the converter keeps no other state.
    /// </summary>
    private static readonly ILogger<IPv6FilterConverter> mLogger = Logger.Create<IPv6FilterConverter>();

    /// <summary>
    /// Base cfgId for the IPv6 filter
    /// </summary>
    private const int cfgIdBase = 10051000;
    /// <summary>
    /// IP Address property cfgId
    /// </summary>
    private const int cfgIPAddress = 1;
    /// <summary>
    /// Prefix Property cfgId
    /// </summary>
    private const int cfgPrefix = 2;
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
        List<IPv6Filter>? filters = (msteValue as IEnumerable)?.Cast<IPv6Filter>().ToList();
        if (filters is null)
        {
            mLogger.LogWarning("MsteToUi(): Received value is not an array of IPv6 filter elements");
            return null;
        }

        // convert MSTE value list of filters to the UI complex property settings presentation
        DeviceSettingsValues fullValues = new();
        // Numbering starts at 1 and follows list order, so UiToMste rebuilds the list in the same
        // order.
        for (Int32 i = 0; i < filters.Count; i++)
        {
            // A null filter gives a null entry, but its key is still added, so the numbering stays
            // continuous.
            DeviceSettingsValues? filterValues = IPv6FilterValues(filters[i], i + 1);
            fullValues.Add(IPv6FilterCfgId(i + 1), filterValues);
        }
        return fullValues;
    }

    /// <inheritdoc cref="ConverterInfo.UiToMste(object)"/>
    public override object? UiToMste(object uiValue)
    {
        // Try to deserialize uiValue to the value object
        try
        {
            // The UI value arrives as JSON text. Any parse failure rejects the whole value.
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
        List<IPv6Filter> filters = new();
        // Keys must run 1..Count without gaps. A missing number rejects all filters.
        for (Int32 i = 0; i < fullValues.Count; i++)
        {
            Int32 filterCfgId = IPv6FilterCfgId(i + 1);
            if (!fullValues.ContainsKey(filterCfgId))
            {
                mLogger.LogWarning("UiToMste(): Received value doesn't contain filter " + (i + 1) + " property");
                return null;
            }

            // Convert filter DeviceSetting Values to the IPv6Filter format
            DeviceSettingsValues? filterValues = fullValues[filterCfgId] as DeviceSettingsValues;
            if (filterValues is null)
            {
                mLogger.LogWarning("UiToMste(): Received filter " + (i + 1) + " is not a complex property");
                return null;
            }

            IPv6Filter? filter = DeviceSettingsValuesToIPv6Filter(filterValues, i + 1);
            if (filter is null)
            {
                mLogger.LogWarning("UiToMste(): Unable to create ipv6 filter " + (i + 1) + " object");
                return null;
            }

            // The result is all or nothing: the first failing filter makes the method return null.
            filters.Add(filter);
        }
        return filters;
    }

    #endregion


    #region Private methods
    /// <summary>
    /// Convert ipv6 filter MSTE structure to the UI settings
    /// </summary>
    /// <param name="filter">IPv6 filter structure</param>
    /// <param name="filterNumber">Order number of IPv6 filter starting with one</param>
    /// <returns>DeviceSetting Values format presentation for the selected IPv6 filter</returns>
    private DeviceSettingsValues? IPv6FilterValues(IPv6Filter filter, Int32 filterNumber)
    {
        if (filter is null)
        {
            mLogger.LogWarning($"IPv6FilterValues(): Received empty ipv6 filter {filterNumber} settings");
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
            // Only allowed services are listed, matching the checked state in the UI.
            if (service.Value is true)
            {
                optionalServicesList.Add(service.Key.ToString());
            }
        }

        // Convert list of available network to convert
        List<string> availableNetworkList = new List<string>();
        // A null network list is sent as an empty array.
        if (filter.ListAvailableNetwork is not null)
        {
            foreach (string network in filter.ListAvailableNetwork)
            {
                // A device value not listed here is dropped without a warning.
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
        // Property id = base + property * 100 + n. For example, the prefix of filter 2 is 10051000
        // + 200 + 2 = 10051202.
        uiValues.Add(IPv6FilterCfgId(cfgIPAddress, filterNumber), filter.IPAddress);
        // The prefix is passed as the device gives it. The reverse path accepts either a number or
        // numeric text.
        uiValues.Add(IPv6FilterCfgId(cfgPrefix, filterNumber), filter.Prefix);
        // The lists are stored as JSON string arrays, the form read back in
        // DeviceSettingsValuesToIPv6Filter.
        uiValues.Add(IPv6FilterCfgId(cfgListAvailableNetwork, filterNumber), JsonHelpers.Serialize(availableNetworkList.ToArray()));
        uiValues.Add(IPv6FilterCfgId(cfgServicesFilter, filterNumber), JsonHelpers.Serialize(optionalServicesList.ToArray()));

        return uiValues;
    }

    /// <summary>
    /// Convert ipv6 filter UI settings to the MSTE strcture
    /// </summary>
    /// <param name="filter">IPv6 filter UI settings</param>
    /// <param name="filterNumber">Order number of IPv6 filter starting with one</param>
    /// <returns>IPv6Filter structure</returns>
    private IPv6Filter? DeviceSettingsValuesToIPv6Filter(DeviceSettingsValues filter, Int32 filterNumber)
    {
        if (filter is null)
        {
            // The message interpolates the null filter, not filterNumber.
            mLogger.LogWarning($"DeviceSettingsValuesToIPv6Filter(): Received empty filter {filter} settings");
            return null;
        }

        // Create IPv6Filter object
        var ipv6Filter = new IPv6Filter();

        // Convert IPAddress property
        var ipAddressCfgId = IPv6FilterCfgId(cfgIPAddress, filterNumber);
        if (filter.ContainsKey(ipAddressCfgId))
        {
            // A value that is not a string leaves the address null.
            ipv6Filter.IPAddress = filter[ipAddressCfgId] as string;
        }

        // Convert Prefix property
        var prefixCfgId = IPv6FilterCfgId(cfgPrefix, filterNumber);
        if (filter.ContainsKey(prefixCfgId))
        {
            object? prefix = filter[prefixCfgId];

            // Null or empty text leaves Prefix at its default. Other values go to Convert.ToInt32,
            // which throws on non-numeric text or out-of-range numbers; this method does not catch
            // it.
            if (!String.IsNullOrEmpty(prefix?.ToString()))
            {
                ipv6Filter.Prefix = Convert.ToInt32(prefix);
            }
        }
            

        // Convert ListAvailableNetwork property
        var listAvailableNetworkCfgId = IPv6FilterCfgId(cfgListAvailableNetwork, filterNumber);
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
                    // UI labels and device names are both accepted. "None" is kept as the
                    // explicit None entry.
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
                // An empty selection is sent to the device as the explicit "None" entry.
                newAvailableNetworkList.Add("None");
            }

            ipv6Filter.ListAvailableNetwork = newAvailableNetworkList;
        }

        // Convert supported services optional settings
        var optionalServicesCfgId = IPv6FilterCfgId(cfgServicesFilter, filterNumber);
        if (filter.ContainsKey(optionalServicesCfgId))
        {
            // A missing key leaves every service flag null. A present list sets every flag to true
            // or false.
            List<string>? optionalServices = JsonConvert.DeserializeObject<List<string>>((filter[optionalServicesCfgId] as string)!);
            ipv6Filter.LPD = optionalServices!.Contains("LPD");
            ipv6Filter.FTP = optionalServices!.Contains("FTP");
            ipv6Filter.IPP = optionalServices!.Contains("IPP");
            ipv6Filter.IPPS = optionalServices!.Contains("IPPS");
            ipv6Filter.HTTP = optionalServices!.Contains("HTTP");
            ipv6Filter.HTTPS = optionalServices!.Contains("HTTPS");
            ipv6Filter.SNMP = optionalServices!.Contains("SNMP");
            ipv6Filter.RAW_PORT = optionalServices!.Contains("RAW_PORT");
            // "ThinPrint" must match the spelling used in IPv6FilterValues.
            ipv6Filter.THINPRINT = optionalServices!.Contains("ThinPrint");
            ipv6Filter.NETBEUI = optionalServices!.Contains("NETBEUI");
            ipv6Filter.KM_WSDL = optionalServices!.Contains("KM_WSDL");
            ipv6Filter.KM_WSDL_SSL = optionalServices!.Contains("KM_WSDL_SSL");
            ipv6Filter.ESCL = optionalServices!.Contains("ESCL");
            ipv6Filter.ESCL_SSL = optionalServices!.Contains("ESCL_SSL");
            ipv6Filter.REST = optionalServices!.Contains("REST");
            ipv6Filter.REST_SSL = optionalServices!.Contains("REST_SSL");
            ipv6Filter.RFB = optionalServices!.Contains("RFB");
            ipv6Filter.RFB_SSL = optionalServices!.Contains("RFB_SSL");
            ipv6Filter.ENHANCED_RFB_SSL = optionalServices!.Contains("ENHANCED_RFB_SSL");
            ipv6Filter.GCP_LOCAL_PRINT = optionalServices!.Contains("GCP_LOCAL_PRINT");
            ipv6Filter.BONJOUR = optionalServices!.Contains("BONJOUR");
            ipv6Filter.XJMF = optionalServices!.Contains("XJMF");
            ipv6Filter.XJMF_TLS = optionalServices!.Contains("XJMF_TLS");
            ipv6Filter.WSD = optionalServices!.Contains("WSD");
        }

        return ipv6Filter;
    }

    /// <summary>
    /// Convert base IPv6 filter CfgId to the concrete filter cfgId using filter order number
    /// </summary>
    /// <param name="filterNumber">Order number of IPv6 filter</param>
    /// <returns>Concrete IPv6 filter CfgId</returns>
    private int IPv6FilterCfgId(int filterNumber)
    {
        return cfgIdBase + filterNumber;
    }

    /// <summary>
    /// Convert base IPv6 filter CfgId to the concrete cfgId using filter order number
    /// </summary>
    /// <param name="filterPropertyCfgId">IPv6 filter object property CfgId</param>
    /// <param name="filterNumber">Order number of IPv6 filter</param>
    /// <returns>Concrete IPv6 filter object property CfgId</returns>
    private int IPv6FilterCfgId(int filterPropertyCfgId, int filterNumber)
    {
        return cfgIdBase + (filterPropertyCfgId * 100) + filterNumber;
    }
    #endregion
}
