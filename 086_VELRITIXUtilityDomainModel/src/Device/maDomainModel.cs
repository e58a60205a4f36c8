/*
 * Plain data classes that carry a device's registration details, its network setup and its
 * installed option units, with no behavior, so callers fill and read the properties directly.
 * NetworkInfo nests the IPv4, IPv6, wireless LAN and WiFi classes, and WiFiInfo in turn holds a
 * list of WiFiClient entries. Nullable value types let a field read as not reported rather than
 * false or zero. Reference-typed properties, lists included, stay null until assigned because none
 * has an initializer.
 */
using VELRITIX.Utility.DomainModel.Device.Enums;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.Device
{
    public class DeviceRegistrationBaseInfo
    {
        public string SerialNumber { get; set; }
        public string DeviceId { get; set; }
        public string ModelName { get; set; }
        public string BaseModelName { get; set; }
        public string AssetNumber { get; set; }
        public string HostName { get; set; }
        public string MacAddress { get; set; }
        public string Description { get; set; }
        public string BrandName { get; set; }
        public string OemBrandName { get; set; }
        public string SysLocation { get; set; }
        public int? PrintSpeed { get; set; }
        public string EquipmentId { get; set; }
        public bool? IsColor { get; set; }
        public bool? IsSupportDuplex { get; set; }
        public string PnpId { get; set; }
        public bool? IsTdrsDevice { get; set; }
        public string TimeZone { get; set; }
        public string HyPasApiVersion { get; set; }
        public int? MaxHyPasApps { get; set; }
        public int? MaxHyPasAppsForMobile { get; set; }
        public string DisplayLanguage { get; set; }
        /// <summary>
        /// Unlike the nullable fields above, this enum is not nullable, so an unset instance
        /// carries default(ConnectionType) and cannot signal that the value was never supplied.
        /// </summary>
        public ConnectionType GwConnectionType { get; set; }
    }

    /// <summary>
    /// Each nested object is null until assigned, so a reader must null-check IpV4 before reading
    /// IpV4.IpAddress, and likewise for the other sub-objects.
    /// </summary>
    public class NetworkInfo
    {
        public EthernetModeType? EthernetMode { get; set; }
        public string HostName { get; set; }
        public IpV4Info IpV4 { get; set; }
        public IpV6Info IpV6 { get; set; }
        /// <summary>
        /// Held as a raw nullable int rather than an enum, so nothing here limits or names its
        /// values.
        /// </summary>
        public int? NetworkInterfaceType { get; set; }
        public WirelessLanInfo WirelessInfo { get; set; }
        public WiFiInfo WiFiInfo { get; set; }
    }

    public class IpV4Info
    {
        public bool? IsUsed { get; set; }
        public bool? Dhcp { get; set; }
        public bool? AutoIp { get; set; }
        public string IpAddress { get; set; }
        public string SubnetMask { get; set; }
        public string DefaultGateway { get; set; }
        public string DomainName { get; set; }
        public string PrimaryDnsServer { get; set; }
        public string SecondaryDnsServer { get; set; }
    }

    public class IpV6Info
    {
        public bool? IsUsed { get; set; }
        public bool? Ra { get; set; }
        public bool? Dhcp { get; set; }
        public string ManualIpAddress { get; set; }
        public int? ManualIpAddressPrefixLength { get; set; }
        public string LinkLocalIpAddress { get; set; }
        /// <summary>
        /// Addresses and prefix lengths sit in two separate lists, and nothing in this class ties
        /// an address to its prefix or keeps the two counts equal. Code that pairs them by index
        /// must check both lengths first.
        /// </summary>
        public List<string> StatelessIpAddress { get; set; }
        public List<int> StatelessIpAddressPrefixLength { get; set; }
        public string StatefulIpAddress { get; set; }
        public int? StatefulIpAddressPrefixLength { get; set; }
        public string DefaultGateway { get; set; }
        public string DomainName { get; set; }
        public string PrimaryDnsServer { get; set; }
        public string SecondaryDnsServer { get; set; }
    }

    public class WirelessLanInfo
    {
        public bool? WirelessLanMode { get; set; }
        public int? ConnectionStatus { get; set; }
        public string Ssid { get; set; }
        public WirelessInfoSecurity? Security { get; set; }
        public int? Channel { get; set; }
        /// <summary>
        /// Kept as a string, so a caller comparing signal strengths must parse it first.
        /// </summary>
        public string Rssi { get; set; }
    }

    public class WiFiInfo
    {
        public bool? WiFiDirectMode { get; set; }
        public string DeviceName { get; set; }
        public string Ssid { get; set; }
        public WirelessInfoSecurity? Security { get; set; }
        public string PreSharedKey { get; set; }
        public int? Channel { get; set; }
        /// <summary>
        /// Null rather than empty until assigned, so enumerating it without a check throws.
        /// </summary>
        public List<WiFiClient> Clients { get; set; }
    }

    public class WiFiClient
    {
        public string MacAddress { get; set; }
        public string DeviceName { get; set; }
    }

    public class InputOptionUnit
    {
        public string Name { get; set; }
        public string AbsoluteName { get; set; }
        public int? MaxCapacity { get; set; }
    }

    public class OutputOptionUnit
    {
        public string Name { get; set; }
        public string AbsoluteName { get; set; }
    }

    public class TonerInfo
    {
        /// <summary>
        /// Type is a non-nullable int, so an unset toner reads as 0, while MaxCapacity can be null.
        /// </summary>
        public int Type { get; set; }
        public string Name { get; set; }
        public int? MaxCapacity { get; set; }
    }

    public class ScannerInfo
    {
        public string Name { get; set; }
        public string AbsoluteName { get; set; }
        public int? MaxCapacity { get; set; }
    }

    public class FieryOptionInfo
    {
        public string Name { get; set; }
        public string AbsoluteName { get; set; }
    }

    public class EmulationInfo
    {
        public string Name { get; set; }
        /// <summary>
        /// Non-nullable, so an unset emulation reads as number 0 instead of absent.
        /// </summary>
        public int EmulationNumber { get; set; }
    }

    public class OptionSnInfo
    {
        /// <summary>
        /// As in TonerInfo, Type defaults to 0 when never set.
        /// </summary>
        public int Type { get; set; }
        public string SerialNumber { get; set; }
    }

    public class DefaultUnit
    {
        /// <summary>
        /// Pairs a unit type with its serial number, and the property shares its enum type's name.
        /// </summary>
        public DefaultUnitType DefaultUnitType { get; set; }
        public string SerialNumber { get; set; }
    }
}
