/*
 * Builds a NetworkInfo snapshot from a dictionary of request results keyed by numeric setting ids.
 * ExtractProperties fills it in a fixed sequence: Ethernet mode, host name, IPv4, IPv6, wireless
 * LAN, Wi-Fi Direct, and finally the empty-address patch that uses the device address given to the
 * constructor. Device text is turned into enums through static lookup tables, "on"/"off" values
 * become nullable bools, and vector results become typed lists. Missing or failed results either
 * leave a field at its default or fall back to another id or to the device address. Wireless LAN
 * and Wi-Fi Direct derive their security from the same three ids, so they always get the same
 * value.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using EthernetModeType = VELRITIX.Utility.DomainModel.Device.Enums.EthernetModeType;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors
{
    internal class NetworkInfoExtractor : ParallelPropertiesExtractor<NetworkInfo>
	{
        /// <summary>
        /// Keys must match the device text exactly; Dictionary uses the default case-sensitive
        /// comparer, so "1000-base-t" is not found and GetEthernetMode falls back to Auto.
        /// </summary>
        private static readonly Dictionary<string, EthernetModeType> ethernetModeDictionary = new Dictionary<string, EthernetModeType>
        {
            { "Auto", EthernetModeType.Auto },
            { "10-Base(Half)", EthernetModeType.Base10_Half },
            { "10-Base(Full)", EthernetModeType.Base10_Full },
            { "100-Base(Half)", EthernetModeType.Base100_Half },
            { "100-Base(Full)", EthernetModeType.Base100_Full },
            { "1000-BASE-T", EthernetModeType.Base1000_BASE_T }
        };
        /// <summary>
        /// GetWirelessLanInfo stores the matched value as an int, not as the enum.
        /// </summary>
        private static readonly Dictionary<string, WirelessLanConnectionStatusType> connectionStatusDictionary = new Dictionary<string, WirelessLanConnectionStatusType>
        {
            { "Not Connected", WirelessLanConnectionStatusType.NotConnected },
            { "Connected", WirelessLanConnectionStatusType.Connected },
            { "Connecting", WirelessLanConnectionStatusType.Connecting },
            { "Disconnecting", WirelessLanConnectionStatusType.Disconnecting },
            { "WPS Connecting", WirelessLanConnectionStatusType.WpsConnecting}
        };
        /// <summary>
        /// Keys separate mixed WPA2/WPA from WPA2-only and PSK from EAP; GetWirelessInfoSecurity
        /// switches on the resulting value.
        /// </summary>
        private static readonly Dictionary<string, WirelessAuthentication> securityDictionary = new Dictionary<string, WirelessAuthentication>
        {
            { "Open", WirelessAuthentication.Open },
            { "WPA2/WPA-PSK", WirelessAuthentication.WPA2__WPA_PSK },
            { "WPA2-PSK", WirelessAuthentication.WPA2_PSK },
            { "WPA2/WPA-EAP", WirelessAuthentication.WPA2__WPA_EAP },
            { "WPA2-EAP", WirelessAuthentication.WPA2_EAP },
        };

        /// <summary>
        /// The logger is resolved from the container only on the first access of logger, which
        /// happens only on an error path.
        /// </summary>
        private readonly Lazy<Microsoft.Extensions.Logging.ILogger<NetworkInfoExtractor>> lazyLogger = IoC.Instance().GetLazy<Microsoft.Extensions.Logging.ILogger<NetworkInfoExtractor>>();

        private Microsoft.Extensions.Logging.ILogger<NetworkInfoExtractor> logger => lazyLogger.Value;

        public NetworkInfoExtractor(IDeviceController controller, string ipAddress) : base(controller, ipAddress) { }

        /// <summary>
        /// CheckForEmptyIp must stay last: it reads IpV4 and IpV6, which only exist once
        /// GetIPv4Info and GetIPv6Info have created them.
        /// </summary>
        public override NetworkInfo ExtractProperties(ConcurrentDictionary<int, RequestResult> result)
        {
            NetworkInfo networkInfo = new NetworkInfo();
            GetEthernetMode(result, networkInfo);
            GetTcpIpHostName(result, networkInfo);
            GetIPv4Info(result, networkInfo);
            GetIPv6Info(result, networkInfo);
            GetWirelessLanInfo(result, networkInfo);
            GetWifiDirectInfo(result, networkInfo);
            CheckForEmptyIp(networkInfo, ip);
            return networkInfo;
        }

        private void GetEthernetMode(ConcurrentDictionary<int, RequestResult> result, NetworkInfo networkInfo)
        {
            // A missing id, a failed result, empty text and unknown text all end in Auto.
            result.TryGetValue(10002, out var ethernetMode);
            networkInfo.EthernetMode = ethernetMode.IsResultObtained() && !string.IsNullOrEmpty(ethernetMode.StringValue) && ethernetModeDictionary.ContainsKey(ethernetMode.StringValue) ? ethernetModeDictionary[ethernetMode.StringValue] : EthernetModeType.Auto;
        }

        private void GetTcpIpHostName(ConcurrentDictionary<int, RequestResult> result, NetworkInfo networkInfo)
        {
            result.TryGetValue(10003, out var hostName);
            if (hostName.IsResultObtained())
                networkInfo.HostName = hostName.StringValue;
        }

        private bool IsIpV4(string ip)
        {
            try
            {
                IPAddress ipAddressv;
                if (IPAddress.TryParse(ip, out ipAddressv))
                {
                    if (ipAddressv.AddressFamily == AddressFamily.InterNetwork)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                logger.LogError("IsIpV4 incorrect i[={0} return false", ip);
            }
            return false;
        }

        /// <summary>
        /// If the IPv6 link-local address is empty or the IPv4 address is "0.0.0.0",
        /// the device address of the matching family is used instead.
        /// </summary>
        private void CheckForEmptyIp(NetworkInfo networkInfo, string ip)
        {
            if (networkInfo.IpV6.LinkLocalIpAddress == String.Empty || networkInfo.IpV4.IpAddress == IPAddress.Any.ToString())
            {
                IPAddress ipAddress;
                if (IPAddress.TryParse(ip, out ipAddress))
                {
                    if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        if (networkInfo.IpV4.IpAddress == IPAddress.Any.ToString()) networkInfo.IpV4.IpAddress = ip;
                    }
                    else if (ipAddress.AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        if (networkInfo.IpV6.LinkLocalIpAddress == String.Empty) networkInfo.IpV6.LinkLocalIpAddress = ip;
                    }
                }
            }
        }

        /// <summary>
        /// Address, mask and gateway each have two sources. The 100xx ids are used only when Dhcp
        /// is known to be false and the value is non-empty; otherwise the 507x ids are used.
        /// Example: if 10004 was not obtained, Dhcp stays null and 10007 is skipped even when it
        /// holds an address.
        /// </summary>
        private void GetIPv4Info(ConcurrentDictionary<int, RequestResult> result, NetworkInfo networkInfo)
        {
            result.TryGetValue(10004, out var ipV4Used);
            result.TryGetValue(10017, out var ipV4AutoIp);
            result.TryGetValue(10007, out var ipV4Address);
            result.TryGetValue(5070, out var tcpIpAddressv4);
            result.TryGetValue(10008, out var ipV4SubnetMask);
            result.TryGetValue(5071, out var tcpAddressSubnetMaskV4);
            result.TryGetValue(10009, out var ipV4DefaultGateway);
            result.TryGetValue(5072, out var tcpIpDefaultGatewayV4);
            result.TryGetValue(10010, out var ipV4DomainName);
            result.TryGetValue(10012, out var ipV4DnsServer1);
            result.TryGetValue(10013, out var ipV4DnsServer2);

            networkInfo.IpV4 = new IpV4Info();
            // IsUsed is set to true whatever the device reports; no id is read for it.
            networkInfo.IpV4.IsUsed = true;

            if (ipV4Used.IsResultObtained())
                networkInfo.IpV4.Dhcp = GetBoolValue(ipV4Used);

            if (ipV4AutoIp.IsResultObtained())
                networkInfo.IpV4.AutoIp = GetBoolValue(ipV4AutoIp);

            if (networkInfo.IpV4.Dhcp.HasValue
                && !networkInfo.IpV4.Dhcp.Value
                && ipV4Address.IsResultObtained()
                && !string.IsNullOrEmpty(ipV4Address.StringValue))
            {
                networkInfo.IpV4.IpAddress = ipV4Address.StringValue;
            }
            else
            {
                if (tcpIpAddressv4.IsResultObtained()
                    && !string.IsNullOrEmpty(tcpIpAddressv4.StringValue))
                {
                    networkInfo.IpV4.IpAddress = tcpIpAddressv4.StringValue;
                }
                else
                {
                    // Last resort for the address: the device address if it is IPv4 text,
                    // otherwise null.
                    if (IsIpV4(this.ip))
                        networkInfo.IpV4.IpAddress = this.ip;
                    else
                        networkInfo.IpV4.IpAddress = null;
                }
            }

            if (networkInfo.IpV4.Dhcp.HasValue
                && !networkInfo.IpV4.Dhcp.Value
                && ipV4SubnetMask.IsResultObtained()
                && !string.IsNullOrEmpty(ipV4SubnetMask.StringValue))
            {
                networkInfo.IpV4.SubnetMask = ipV4SubnetMask.StringValue;
            }
            else
            {
                if (tcpAddressSubnetMaskV4.IsResultObtained()
                    && !string.IsNullOrEmpty(tcpAddressSubnetMaskV4.StringValue))
                {
                    networkInfo.IpV4.SubnetMask = tcpAddressSubnetMaskV4.StringValue;
                }
                else
                    networkInfo.IpV4.SubnetMask = null;
            }

            if (networkInfo.IpV4.Dhcp.HasValue
                && !networkInfo.IpV4.Dhcp.Value
                && ipV4DefaultGateway.IsResultObtained()
                && !string.IsNullOrEmpty(ipV4DefaultGateway.StringValue))
            {
                networkInfo.IpV4.DefaultGateway = ipV4DefaultGateway.StringValue;
            }
            else
            {
                if (tcpIpDefaultGatewayV4.IsResultObtained()
                    && !string.IsNullOrEmpty(tcpIpDefaultGatewayV4.StringValue))
                {
                    networkInfo.IpV4.DefaultGateway = tcpIpDefaultGatewayV4.StringValue;
                }
                else
                    networkInfo.IpV4.DefaultGateway = null;
            }

            // Domain and DNS values are copied as reported, including empty strings, with no DHCP
            // check.
            if (ipV4DomainName.IsResultObtained())
                networkInfo.IpV4.DomainName = ipV4DomainName.StringValue;

            if (ipV4DnsServer1.IsResultObtained())
                networkInfo.IpV4.PrimaryDnsServer = ipV4DnsServer1.StringValue;

            if (ipV4DnsServer2.IsResultObtained())
                networkInfo.IpV4.SecondaryDnsServer = ipV4DnsServer2.StringValue;
        }

        /// <summary>
        /// A non-empty id 10029 wins. Otherwise the device address is stored whenever it is not
        /// IPv4 text, which includes null and unparseable strings.
        /// </summary>
        private void AddIp6Address(ConcurrentDictionary<int, RequestResult> result, NetworkInfo networkInfo, string ip)
        {
            result.TryGetValue(10029, out var manualIpAddress);
            if (manualIpAddress != null && !string.IsNullOrEmpty(manualIpAddress.StringValue))
            {
                networkInfo.IpV6.ManualIpAddress = manualIpAddress.StringValue;
                return;
            }
            
            if (!IsIpV4(ip))
            {
                networkInfo.IpV6.ManualIpAddress = ip;
            }
        }

        private void GetIPv6Info(ConcurrentDictionary<int, RequestResult> result, NetworkInfo networkInfo)
        {
            // IpV6 is created before AddIp6Address runs, because that call writes into it.
            networkInfo.IpV6 = new IpV6Info();
            result.TryGetValue(10021, out var ipV6Used);
            result.TryGetValue(10022, out var ipv6Ra);
            result.TryGetValue(10023, out var ipv6Dhcp);
            result.TryGetValue(10030, out var manualIpAddressPrefixLength);
            result.TryGetValue(10028, out var linkLocalIpAddress);
            result.TryGetValue(10031, out var statelessIpAddress);
            result.TryGetValue(10035, out var statelessIpAddressPrefixLength);
            result.TryGetValue(10034, out var defaultGateway);
            result.TryGetValue(10024, out var domainName);
            result.TryGetValue(10026, out var primaryDnsServer);
            result.TryGetValue(10027, out var secondaryDnsSever);

            AddIp6Address(result, networkInfo, ip);
            
            if (ipV6Used.IsResultObtained())
                networkInfo.IpV6.IsUsed = GetBoolValue(ipV6Used);

            if (ipv6Ra.IsResultObtained())
                networkInfo.IpV6.Ra = GetBoolValue(ipv6Ra);

            if (ipv6Dhcp.IsResultObtained())
                networkInfo.IpV6.Dhcp = GetBoolValue(ipv6Dhcp);

            // An IntegerValue of -1 is treated as no value, and the property keeps its default.
            if ((manualIpAddressPrefixLength != null) && (manualIpAddressPrefixLength.IntegerValue != -1))
                networkInfo.IpV6.ManualIpAddressPrefixLength = manualIpAddressPrefixLength.IntegerValue;

            // An empty string is still copied here; CheckForEmptyIp later replaces exactly that
            // empty value.
            if ((linkLocalIpAddress != null) && (linkLocalIpAddress.StringValue != null))
                networkInfo.IpV6.LinkLocalIpAddress = linkLocalIpAddress.StringValue;

            if (statelessIpAddress.IsResultObtained())
                networkInfo.IpV6.StatelessIpAddress = GetVectorValue(statelessIpAddress) as List<string>;

            if (statelessIpAddressPrefixLength.IsResultObtained())
                networkInfo.IpV6.StatelessIpAddressPrefixLength = GetVectorValue(statelessIpAddressPrefixLength) as List<int>;

            if ((defaultGateway != null) && (defaultGateway.StringValue != null))
                networkInfo.IpV6.DefaultGateway = defaultGateway.StringValue;

            if ((domainName != null) && (domainName.StringValue != null))
                networkInfo.IpV6.DomainName = domainName.StringValue;

            if ((primaryDnsServer != null) && (primaryDnsServer.StringValue != null))
                networkInfo.IpV6.PrimaryDnsServer = primaryDnsServer.StringValue;

            if ((secondaryDnsSever != null) && (secondaryDnsSever.StringValue != null))
                networkInfo.IpV6.SecondaryDnsServer = secondaryDnsSever.StringValue;
        }

        private void GetWirelessLanInfo(ConcurrentDictionary<int, RequestResult> result, NetworkInfo networkInfo)
        {
            networkInfo.WirelessInfo = new WirelessLanInfo();

            result.TryGetValue(10399, out var wlConnectionStatus);
            result.TryGetValue(10391, out var wlSsid);
            result.TryGetValue(10392, out var wlChannel);
            result.TryGetValue(10400, out var wlRssi);
            result.TryGetValue(10390, out var wlMode);

            if (wlMode.IsResultObtained())
                networkInfo.WirelessInfo.WirelessLanMode = GetBoolValue(wlMode);

            // Status text not in connectionStatusDictionary leaves ConnectionStatus unset.
            if (wlConnectionStatus != null && wlConnectionStatus.StringValue != null && connectionStatusDictionary.ContainsKey(wlConnectionStatus.StringValue))
                networkInfo.WirelessInfo.ConnectionStatus = (int)connectionStatusDictionary[wlConnectionStatus.StringValue];

            if (wlSsid != null && wlSsid.StringValue != null)
                networkInfo.WirelessInfo.Ssid = wlSsid.StringValue;

            if ((wlChannel != null) && (wlChannel.IntegerValue != -1))
                networkInfo.WirelessInfo.Channel = wlChannel.IntegerValue;

            if (wlRssi != null && wlRssi.StringValue != null)
                networkInfo.WirelessInfo.Rssi = wlRssi.StringValue;

            // Uses ids 10393, 10394 and 10397, the same ones GetWifiDirectInfo uses for its
            // Security.
            networkInfo.WirelessInfo.Security = GetWirelessInfoSecurity(result);
        }

        /// <summary>
        /// All three values must be non-null. Authentication goes through securityDictionary; mode
        /// and encryption go through Enum.TryParse, which matches enum member names
        /// case-sensitively and also accepts numeric text. Example: Open with mode Disable gives
        /// None, Open with any other mode gives WepUsed, and WPA2/WPA-PSK with AES gives
        /// AesAndTkip, otherwise TkipAes.
        /// </summary>
        private WirelessInfoSecurity? GetWirelessInfoSecurity(ConcurrentDictionary<int, RequestResult> result)
        {
            result.TryGetValue(10393, out var wlSecurityAuthentication);
            result.TryGetValue(10394, out var wlSecurityMode);
            result.TryGetValue(10397, out var wlSecurityEncryption);

            if (wlSecurityAuthentication != null && wlSecurityAuthentication.StringValue != null
                && wlSecurityMode != null && wlSecurityMode.StringValue != null
                && wlSecurityEncryption != null && wlSecurityEncryption.StringValue != null)
            {
                if (securityDictionary.ContainsKey(wlSecurityAuthentication.StringValue))
                {
                    WirelessAuthentication wlAuth = securityDictionary[wlSecurityAuthentication.StringValue];
                    if (Enum.TryParse(wlSecurityMode.StringValue, out WirelessEncryptionMode wlMode)
                        && Enum.TryParse(wlSecurityEncryption.StringValue, out WirelessEncryptionAlgorithm wlEncryption))
                    {
                        // The switch covers all five values that securityDictionary can produce,
                        // so once parsing succeeds a value is always returned from inside it.
                        switch (wlAuth)
                        {
                            case WirelessAuthentication.Open:
                                if (wlMode == WirelessEncryptionMode.Disable)
                                    return WirelessInfoSecurity.None;
                                else
                                    return WirelessInfoSecurity.WepUsed;
                            case WirelessAuthentication.WPA2__WPA_PSK:
                                if (wlEncryption == WirelessEncryptionAlgorithm.AES)
                                    return WirelessInfoSecurity.AesAndTkip;
                                else
                                    return WirelessInfoSecurity.TkipAes;
                            case WirelessAuthentication.WPA2_PSK:
                                return WirelessInfoSecurity.AesUsed;
                            case WirelessAuthentication.WPA2__WPA_EAP:
                                if (wlEncryption == WirelessEncryptionAlgorithm.AES)
                                    return WirelessInfoSecurity.AesAndTkipEap;
                                else
                                    return WirelessInfoSecurity.TkipAesEap;
                            case WirelessAuthentication.WPA2_EAP:
                                return WirelessInfoSecurity.AesUsedEap;
                        }
                    }
                    else
                    {
                        logger.LogError("GetWirelessLanInfo cannot convert one of the values: {0}, {1}", wlSecurityMode.StringValue, wlSecurityEncryption.StringValue);
                    }
                }
                else
                {
                    logger.LogError("GetWirelessLanInfo cannot convert one of the values: {0}", wlSecurityAuthentication.StringValue);
                }
            }

            // Reached when any of the three values is missing or a lookup or parse fails.
            return null;
        }

        private void GetWifiDirectInfo(ConcurrentDictionary<int, RequestResult> result, NetworkInfo networkInfo)
        {
            // Mirrors GetWirelessLanInfo with the Wi-Fi Direct ids; -1 again means no channel.
            networkInfo.WiFiInfo = new WiFiInfo();

            result.TryGetValue(10410, out var wfdEnabled);
            result.TryGetValue(10411, out var wfdDeviceName);
            result.TryGetValue(10418, out var wfdSsid);
            result.TryGetValue(10419, out var wfdChannel);

            if (wfdEnabled.IsResultObtained())
                networkInfo.WiFiInfo.WiFiDirectMode = GetBoolValue(wfdEnabled);

            if (wfdDeviceName != null && wfdDeviceName.StringValue != null)
                networkInfo.WiFiInfo.DeviceName = wfdDeviceName.StringValue;

            if (wfdSsid != null && wfdSsid.StringValue != null)
                networkInfo.WiFiInfo.Ssid = wfdSsid.StringValue;

            if ((wfdChannel != null) && (wfdChannel.IntegerValue != -1))
                networkInfo.WiFiInfo.Channel = wfdChannel.IntegerValue;

            networkInfo.WiFiInfo.Security = GetWirelessInfoSecurity(result);
        }

        /// <summary>
        /// Returns null for a missing or errored result or a null value. Otherwise the value's text
        /// is lower-cased and compared with "on": "ON" gives true, while "off" and "1" give false.
        /// </summary>
        private bool? GetBoolValue(RequestResult res)
        {
            if (res == null || res.isError())
            {
                return null;
            }
            object value = res.getValue();
            if (value == null)
            {
                return null;
            }
            return value.ToString().ToLower() == "on";
        }

        /// <summary>
        /// Accepts any enumerable value and returns a List&lt;int&gt; when every item is an int, a
        /// List&lt;string&gt; when every item is a string, and null for mixed contents. A string
        /// value enumerates as chars, so it gives null unless it is empty.
        /// </summary>
        private System.Collections.IEnumerable GetVectorValue(RequestResult res)
        {
            if (res == null || res.isError())
            {
                return null;
            }
            if (!(res.getValue() is System.Collections.IEnumerable list))
                return null;
            var items = list.Cast<object>().ToList();
            // An empty sequence passes this check first and comes back as an empty List<int>, so
            // the List<string> cast in GetIPv6Info then yields null.
            if (items.All(x => x is int))
                return items.Cast<int>().ToList();
            if (items.All(x => x is string))
                return items.Cast<string>().ToList();
            return null;
        }
	}
}
