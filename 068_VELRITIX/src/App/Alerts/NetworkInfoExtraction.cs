/*
 * Builds a NetworkInfo snapshot from a dictionary of device property results keyed by numeric ids.
 * ExtractProperties creates one NetworkInfo and runs it through a fixed series of fill methods.
 * Each method reads its own keys and sets one section: Ethernet mode, host name, IPv4, IPv6,
 * wireless LAN and Wi-Fi. A missing or unusable result mostly leaves a field at its default, but
 * the IPv4 and IPv6 addresses can fall back to the inherited ip value. Device text becomes enums
 * through the static lookup tables and Enum.TryParse, and on/off flags become bool? through getOn.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Utility.Common.Converter;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace App.Alerts;

/// <summary>
/// DeviceSettingsExtractor
/// Extract device info
/// </summary>
internal class NetworkInfoExtraction : ParallelPropertiesExtractor<NetworkInfo>
{
    private readonly Lazy<ILogger<NetworkInfoExtraction>> _logger = IoC.Instance().GetLazy<ILogger<NetworkInfoExtraction>>();

    public NetworkInfoExtraction(IDeviceController controller, string ipAddress)
        : base(controller, ipAddress) { }

    /// <summary>
    /// Lookups in these tables use the default string comparer, so they are exact and
    /// case-sensitive. Any other spelling is not found, and fillEthernetModeType then falls back to
    /// Auto.
    /// </summary>
    private static readonly Dictionary<string, EthernetModeType> EthernetModeTypeDictionary =
        new Dictionary<string, EthernetModeType>
        {
            {
                "Auto", EthernetModeType.Auto
            },
            {
                "10-Base(Half)", EthernetModeType.Base10Half
            },
            {
                "10-Base(Full)", EthernetModeType.Base10Full
            },
            {
                "100-Base(Half)", EthernetModeType.Base100Half
            },
            {
                "100-Base(Full)", EthernetModeType.Base100Full
            },
            {
                "1000-BASE-T", EthernetModeType.Base1000T
            },
        };

    /// <summary>
    /// fillWirelessInfo stores the matching enum's integer value in ConnectionStatus. Status text
    /// not listed here leaves ConnectionStatus unset.
    /// </summary>
    private static readonly Dictionary<string, WirelessLanConnectionStatusType> WirelessLanConnectionStatusDictionary =
        new Dictionary<string, WirelessLanConnectionStatusType>
        {
            {
                "Not Connected", WirelessLanConnectionStatusType.NotConnected
            },
            {
                "Connected", WirelessLanConnectionStatusType.Connected
            },
            {
                "Connecting", WirelessLanConnectionStatusType.Connecting
            },
            {
                "Disconnecting", WirelessLanConnectionStatusType.Disconnecting
            },
            {
                "WPS Connecting", WirelessLanConnectionStatusType.WpsConnecting
            },
        };

    /// <summary>
    /// getSecurity logs and returns null for authentication text not listed here. AutoMode and
    /// Ieee8021XEapMode are later split into two security values each by encryption algorithm.
    /// </summary>
    private static readonly Dictionary<string, WirelessAuthentication> WirelessAuthenticationDictionary =
        new Dictionary<string, WirelessAuthentication>
        {
            {
                "Open", WirelessAuthentication.OpenMode
            },
            {
                "WPA2/WPA-PSK", WirelessAuthentication.AutoMode
            },
            {
                "WPA2-PSK", WirelessAuthentication.Wpa2Mode
            },
            {
                "WPA2/WPA-EAP", WirelessAuthentication.Ieee8021XEapMode
            },
            {
                "WPA2-EAP", WirelessAuthentication.Wpa2EapMode
            },
        };

    /// <summary>
    /// Order matters: the two-argument fillManualIpAddress runs last because it reads IpV4 and
    /// IpV6. Those exist only after fillIpV4Info and fillIpV6Info have assigned new instances. No
    /// fill method removes entries from result, so the wireless and Wi-Fi sections can both read
    /// the same security keys.
    /// </summary>
    public override NetworkInfo ExtractProperties(ConcurrentDictionary<int, RequestResult> result)
    {
        NetworkInfo networkInfo = new NetworkInfo();
        fillEthernetModeType(result, networkInfo);
        fillHostName(result, networkInfo);
        fillIpV4Info(result, networkInfo);
        fillIpV6Info(result, networkInfo);
        fillWirelessInfo(result, networkInfo);
        fillWiFiInfo(result, networkInfo);
        fillManualIpAddress(networkInfo, ip);
        return networkInfo;
    }

    private void fillEthernetModeType(ConcurrentDictionary<int, RequestResult> result, NetworkInfo networkInfo)
    {
        // TryGetValue leaves ethernetMode null when key 10002 is absent. The text is used only
        // when obtained, non-empty and present in the table; otherwise the mode is Auto. Example:
        // "100-Base(Full)" gives Base100Full, while "100-base(full)" gives Auto.
        result.TryGetValue(10002, out var ethernetMode);
        networkInfo.EthernetMode =
            ethernetMode.IsResultObtained() && !string.IsNullOrEmpty(ethernetMode.StringValue) &&
            EthernetModeTypeDictionary.ContainsKey(ethernetMode.StringValue)
                ? EthernetModeTypeDictionary[ethernetMode.StringValue]
                : EthernetModeType.Auto;
    }

    private void fillHostName(ConcurrentDictionary<int, RequestResult> result, NetworkInfo networkInfo)
    {
        // HostName stays unchanged when key 10003 was not obtained.
        result.TryGetValue(10003, out var netHostName);

        if (netHostName.IsResultObtained())
        {
            networkInfo.HostName = netHostName.StringValue;
        }
    }

    private bool isIpV4(string ip)
    {
        try
        {
            if (IPAddress.TryParse(ip, out var ipAddr))
            {
                if (ipAddr.AddressFamily == AddressFamily.InterNetwork)
                {
                    return true;
                }

                return false;
            }
        }
        catch (Exception )
        {
            _logger.Value.LogError("IsIpV4 incorrect i[={0} return false", ip);
            return false;
        }

        return false;
    }

    private void fillManualIpAddress(NetworkInfo networkInfo, string ip)
    {
        if (networkInfo.IpV6.LinkLocalIpAddress == string.Empty ||
            networkInfo.IpV4.IpAddress == IPAddress.Any.ToString())
        {
            // ip must parse, and its address family decides which single field may be overwritten.
            // An IPv4 ip never touches the IPv6 section, and an IPv6 ip never touches the IPv4
            // section.
            if (IPAddress.TryParse(ip, out var ipAddress))
            {
                if (ipAddress.AddressFamily == AddressFamily.InterNetwork &&
                    networkInfo.IpV4.IpAddress == IPAddress.Any.ToString())
                {
                    networkInfo.IpV4.IpAddress = ip;
                }
                else if (ipAddress.AddressFamily == AddressFamily.InterNetworkV6 &&
                         networkInfo.IpV6.LinkLocalIpAddress == string.Empty)
                {
                    networkInfo.IpV6.LinkLocalIpAddress = ip;
                }
            }
        }
    }
    /// <summary>
    /// Reads two sets of IPv4 keys. Keys 10007–10009 are used only when DHCP is reported off and
    /// their value is non-empty. Keys 5070–5072 are used otherwise.
    /// </summary>
    private void fillIpV4Info(ConcurrentDictionary<int, RequestResult> result, NetworkInfo networkInfo)
    {
        result.TryGetValue(10004, out var dhcp);
        result.TryGetValue(10017, out var netAutoIp);
        result.TryGetValue(10007, out var ipAddress);
        result.TryGetValue(5070, out var netIpV4Address);
        result.TryGetValue(10008, out var subnetMask);
        result.TryGetValue(5071, out var netIpV4SubnetMask);
        result.TryGetValue(10009, out var gateway);
        result.TryGetValue(5072, out var netIpV4Gateway);
        result.TryGetValue(10010, out var domainName);
        result.TryGetValue(10012, out var primaryDnsServer);
        result.TryGetValue(10013, out var secondaryDnsServer);

        // A fresh IpV4Info replaces any earlier one, so Dhcp and AutoIp keep their defaults when
        // their results were not obtained. IsUsed is set to true unconditionally.
        networkInfo.IpV4 = new IpV4Info();
        
        networkInfo.IpV4.IsUsed = true;

        if (dhcp.IsResultObtained())
        {
            networkInfo.IpV4.Dhcp = getOn(dhcp);
        }

        if (netAutoIp.IsResultObtained())
        {
            networkInfo.IpV4.AutoIp = getOn(netAutoIp);
        }

        networkInfo.IpV4.IpAddress =
            networkInfo.IpV4.Dhcp is false && ipAddress.IsResultObtained() &&
            !string.IsNullOrEmpty(ipAddress.StringValue)
                ? ipAddress.StringValue
                : netIpV4Address.IsResultObtained() && !string.IsNullOrEmpty(netIpV4Address.StringValue)
                    ? netIpV4Address.StringValue
                    : (isIpV4(ip) ? ip : null);

        // The subnet mask and gateway follow the same precedence but have no ip fallback. Each
        // ends up null when neither of its keys has a non-empty value.
        networkInfo.IpV4.SubnetMask =
            networkInfo.IpV4.Dhcp is false && subnetMask.IsResultObtained() &&
            !string.IsNullOrEmpty(subnetMask.StringValue)
                ? subnetMask.StringValue
                : netIpV4SubnetMask.IsResultObtained() && !string.IsNullOrEmpty(netIpV4SubnetMask.StringValue)
                    ? netIpV4SubnetMask.StringValue
                    : null;

        networkInfo.IpV4.DefaultGateway =
            networkInfo.IpV4.Dhcp is false && gateway.IsResultObtained() && !string.IsNullOrEmpty(gateway.StringValue)
                ? gateway.StringValue
                : netIpV4Gateway.IsResultObtained() && !string.IsNullOrEmpty(netIpV4Gateway.StringValue)
                    ? netIpV4Gateway.StringValue
                    : null;

        // Domain and DNS values are copied as reported, empty strings included, whenever they were
        // obtained.
        if (domainName.IsResultObtained())
        {
            networkInfo.IpV4.DomainName = domainName.StringValue;
        }

        if (primaryDnsServer.IsResultObtained())
        {
            networkInfo.IpV4.PrimaryDnsServer = primaryDnsServer.StringValue;
        }

        if (secondaryDnsServer.IsResultObtained())
        {
            networkInfo.IpV4.SecondaryDnsServer = secondaryDnsServer.StringValue;
        }
    }

    /// <summary>
    /// Sets IpV6.ManualIpAddress from key 10029 when that value is non-empty. Otherwise it uses ip
    /// whenever ip is not IPv4, which includes IPv6 text and text that does not parse at all. IpV6
    /// must already exist, so fillIpV6Info calls this only after creating its IpV6Info.
    /// </summary>
    private void fillManualIpAddress(ConcurrentDictionary<int, RequestResult> result, NetworkInfo networkInfo,  string ip)
    {
        result.TryGetValue(10029, out var ipAddress);

        if (ipAddress is not null && !string.IsNullOrEmpty(ipAddress.StringValue))
        {
            networkInfo.IpV6.ManualIpAddress = ipAddress.StringValue;
        }
        else if(!isIpV4(ip))
        {
            networkInfo.IpV6.ManualIpAddress = ip;
        }
    }
    
    private void fillIpV6Info(ConcurrentDictionary<int, RequestResult> result, NetworkInfo networkInfo)
    {
        // IpV6 is created first so that fillManualIpAddress and the checks below have an object to
        // write to.
        networkInfo.IpV6 = new IpV6Info();
        result.TryGetValue(10021, out var isUsed);
        result.TryGetValue(10022, out var ra);
        result.TryGetValue(10023, out var dhcp);
        result.TryGetValue(10030, out var manualPrefixLength);
        result.TryGetValue(10028, out var linkLocalIpAddress);
        result.TryGetValue(10031, out var statelessIpAddress);
        result.TryGetValue(10035, out var statelessIpAddressPrefix);
        result.TryGetValue(10034, out var gateway);
        result.TryGetValue(10024, out var domainName);
        result.TryGetValue(10026, out var primaryDnsServer);
        result.TryGetValue(10027, out var secondaryDnsServer);

        fillManualIpAddress(result, networkInfo, ip);

        // Each flag goes through getOn, so it is null for an error result and true only for "on"
        // in any letter case.
        if (isUsed.IsResultObtained()) networkInfo.IpV6.IsUsed = getOn(isUsed);
        if (ra.IsResultObtained()) networkInfo.IpV6.Ra = getOn(ra);
        if (dhcp.IsResultObtained()) networkInfo.IpV6.Dhcp = getOn(dhcp);
        // An IntegerValue of -1 is skipped. Any other value, including 0, is copied. Channels in
        // the wireless and Wi-Fi sections follow the same rule.
        if (manualPrefixLength is not null && manualPrefixLength.IntegerValue != -1)
        {
            networkInfo.IpV6.ManualIpAddressPrefixLength = manualPrefixLength.IntegerValue;
        }
        
        // These string fields are copied whenever the result and its StringValue are non-null;
        // IsResultObtained is not consulted.
        if (linkLocalIpAddress is not null && linkLocalIpAddress.StringValue is not null)
        {
            networkInfo.IpV6.LinkLocalIpAddress = linkLocalIpAddress.StringValue;
        }
        
        // getIpAddressList returns either a List<int> or a List<string>, and the 'as' cast yields
        // null when the list holds the other type. An empty collection passes the int check first
        // and comes back as a List<int>. StatelessIpAddress therefore gets null rather than an
        // empty list in that case.
        if (statelessIpAddress.IsResultObtained())
            networkInfo.IpV6.StatelessIpAddress = getIpAddressList(statelessIpAddress) as List<string>;

        if (statelessIpAddressPrefix.IsResultObtained())
            networkInfo.IpV6.StatelessIpAddressPrefixLength = getIpAddressList(statelessIpAddressPrefix) as List<int>;

        if (gateway is not null && gateway.StringValue is not null)
        {
            networkInfo.IpV6.DefaultGateway = gateway.StringValue;
        }

        if (domainName is not null && domainName.StringValue is not null)
        {
            networkInfo.IpV6.DomainName = domainName.StringValue;
        }
        
        if (primaryDnsServer is not null && primaryDnsServer.StringValue is not null)
        {
            networkInfo.IpV6.PrimaryDnsServer = primaryDnsServer.StringValue;
        }
        
        if (secondaryDnsServer is not null && secondaryDnsServer.StringValue is not null)
        {
            networkInfo.IpV6.SecondaryDnsServer = secondaryDnsServer.StringValue;
        }
    }
    
    /// <summary>
    /// Rebuilds the wireless LAN section from keys 10390–10400. Status text goes through the status
    /// table, and SSID and RSSI are copied only when non-null.
    /// </summary>
    private void fillWirelessInfo(ConcurrentDictionary<int, RequestResult> result, NetworkInfo networkInfo)
{
    networkInfo.WirelessInfo = new WirelessLanInfo();

    result.TryGetValue(10399, out var WirelessLANStatus);
    result.TryGetValue(10391, out var SSID);
    result.TryGetValue(10392, out var channel);
    result.TryGetValue(10400, out var rssi);
    result.TryGetValue(10390, out var wirelessLanMode);
    

    if (WirelessLANStatus is not null && WirelessLANStatus.StringValue is not null && 
        WirelessLanConnectionStatusDictionary.ContainsKey(WirelessLANStatus.StringValue))
    {
        networkInfo.WirelessInfo.ConnectionStatus = (int)WirelessLanConnectionStatusDictionary[WirelessLANStatus.StringValue];
    }

    if (SSID is not null && SSID.StringValue is not null)
    {
        networkInfo.WirelessInfo.Ssid = SSID.StringValue;
    }

    if (channel is not null && channel.IntegerValue != -1)
    {
        networkInfo.WirelessInfo.Channel = channel.IntegerValue;
    }
    
    if (rssi is not null && rssi.StringValue is not null)
    {
        networkInfo.WirelessInfo.Rssi = rssi.StringValue;
    }

    if (wirelessLanMode.IsResultObtained())
    {
        networkInfo.WirelessInfo.WirelessLanMode = getOn(wirelessLanMode);
    }

    networkInfo.WirelessInfo.Security = getSecurity(result);
}

    /// <summary>
    /// Combines three settings into one WirelessInfoSecurity: authentication (10393), encryption
    /// mode (10394) and algorithm (10397). The result is null when any of the three is missing or
    /// cannot be converted.
    /// </summary>
    private WirelessInfoSecurity? getSecurity(ConcurrentDictionary<int, RequestResult> result)
    {
        result.TryGetValue(10393, out var authentication);
        result.TryGetValue(10394, out var mode);
        result.TryGetValue(10397, out var algorithm);

        if (authentication is null || authentication.StringValue is null || mode is null ||
            mode.StringValue is null || algorithm is null || algorithm.StringValue is null)
        {
            return null;
        }

        if (!WirelessAuthenticationDictionary.ContainsKey(authentication.StringValue))
        {
            _logger.Value.LogError("GetWirelessLanInfo cannot convert one of the values: {0}",
                authentication.StringValue);
            return null;
        }

        WirelessAuthentication authenticationKey = WirelessAuthenticationDictionary[authentication.StringValue];

        // This Enum.TryParse overload is case-sensitive and also accepts numeric text. For
        // example, "Aes" parses but "aes" fails, and the method logs and returns null.
        if (!Enum.TryParse(mode.StringValue, out WirelessEncryptionMode encryptionMode) ||
            !Enum.TryParse(algorithm.StringValue, out WirelessEncryptionAlgorithm encryptionAlgorithm))
        {
            _logger.Value.LogError("GetWirelessLanInfo cannot convert one of the values: {0}, {1}", mode.StringValue,
                algorithm.StringValue);
            return null;
        }

        // Each when-guarded case must stay above the unguarded case for the same authentication,
        // because the switch takes the first match. Example: AutoMode with Aes gives Wpa2AesPsk,
        // and AutoMode with any other algorithm gives Wpa2TkipPsk. OpenMode with mode Off gives
        // None, and any other mode gives Wep.
        switch (authenticationKey)
        {
            case WirelessAuthentication.OpenMode when encryptionMode == WirelessEncryptionMode.Off:
                return WirelessInfoSecurity.None;
            case WirelessAuthentication.OpenMode:
                return WirelessInfoSecurity.Wep;
            case WirelessAuthentication.AutoMode when encryptionAlgorithm == WirelessEncryptionAlgorithm.Aes:
                return WirelessInfoSecurity.Wpa2AesPsk;
            case WirelessAuthentication.AutoMode:
                return WirelessInfoSecurity.Wpa2TkipPsk;
            case WirelessAuthentication.Wpa2Mode:
                return WirelessInfoSecurity.Wpa2AutoPsk;
            case WirelessAuthentication.Ieee8021XEapMode when encryptionAlgorithm == WirelessEncryptionAlgorithm.Aes:
                return WirelessInfoSecurity.Wpa2AesEap;
            case WirelessAuthentication.Ieee8021XEapMode:
                return WirelessInfoSecurity.Wpa2TkipEap;
            case WirelessAuthentication.Wpa2EapMode:
                return WirelessInfoSecurity.Wpa2AutoEap;
            default:
                return null;
        }
    }

    /// <summary>
    /// Rebuilds the Wi-Fi section from keys 10410–10419. WiFiDirectMode goes through getOn, and a
    /// Channel of -1 is skipped.
    /// </summary>
    private void fillWiFiInfo(ConcurrentDictionary<int, RequestResult> result, NetworkInfo networkInfo)
    {
        networkInfo.WiFiInfo = new WiFiInfo();

        result.TryGetValue(10410, out var enabled);
        result.TryGetValue(10411, out var deviceName);
        result.TryGetValue(10418, out var ssid);
        result.TryGetValue(10419, out var channel);
        
        if (enabled.IsResultObtained())
        {
            networkInfo.WiFiInfo.WiFiDirectMode = getOn(enabled);
        }
        
        if (deviceName is not null && deviceName.StringValue is not null)
        {
            // The device name is copied whenever the result and its StringValue are non-null,
            // empty text included.
            networkInfo.WiFiInfo.DeviceName = deviceName.StringValue;;
        }
        
        if (ssid is not null && ssid.StringValue is not null)
        {
            networkInfo.WiFiInfo.Ssid = ssid.StringValue;
        }
        
        if (channel is not null && channel.IntegerValue != -1)
        {
            networkInfo.WiFiInfo.Channel = channel.IntegerValue;
        }

        // getSecurity reads the same three keys used for the wireless LAN section, so both
        // Security values come from the same data.
        networkInfo.WiFiInfo.Security = getSecurity(result);
    }

    /// <summary>
    /// Turns an on/off result into bool?. A missing or error result, or a null value, gives null.
    /// Otherwise the value's text is lowercased, and only "on" gives true. Example: "ON" gives
    /// true, while "Off" and "1" give false.
    /// </summary>
    private bool? getOn(RequestResult? type)
    {
        if (type is null || type.isError())
        {
            return null;
        }

        object? value = type!.getValue();

        if (value is null)
        {
            return null;
        }

        return value.ToString()!.ToLower() == "on";
    }

    /// <summary>
    /// Returns a List&lt;int&gt; when every element is an int and a List&lt;string&gt; when every
    /// element is a string. Mixed elements, a value that is not enumerable, or a missing or error
    /// result all give null.
    /// </summary>
    private IEnumerable? getIpAddressList(RequestResult? type)
    {
        if (type is null || type.isError())
        {
            return null;
        }

        IEnumerable? value = type!.getValue() as IEnumerable;
        
        if (value is null)
        {
            return null;
        }
        
        // A plain string value is itself an IEnumerable of char. If it is non-empty it fails both
        // checks and yields null.
        List<object> list = value.Cast<object>().ToList();
        
        if (list.All(n => n is int))
        {
            return list.Cast<int>().ToList();
        }

        if (list.All(n => n is string))
        {
            return list.Cast<string>().ToList();
        }

        return null;
    }
}
