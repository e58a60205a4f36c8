/*
 * Builds a sample DiscoveryDetails with the same address sources and weekly schedule as
 * DiscoveryDetailsExample. It differs in two ways: the connection block is fully populated instead
 * of left at defaults, and no Label is set. The result type is DiscoveryDetails even though the
 * class name speaks of settings.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Discovery.Enums;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;

namespace VELRITIX.Utility.Common.DocumentationExamples.Discovery
{
    public class DiscoverySettingsExample : OBROVIK.Utility.Common.DocumentationExamples.IProvideExamples
    {
        /// <summary>
        /// Each call builds new lists and objects, so a caller may alter the result without
        /// affecting later calls.
        /// </summary>
        public object GetExamples()
        {
            // The addresses, ranges and schedule repeat DiscoveryDetailsExample literal for
            // literal, so both must be edited if the samples should stay alike. In the connection
            // block, the SNMPv3 user, passwords, authentication method and encryption type are
            // filled even though IsUseSnmpv3, SnmpV3Authentycation and SnmpV3IsEncryption are
            // false. As a result, every connection field carries a value.
            var result = new DiscoveryDetails
            {
                ByLocalNetwork = new ByLocalNetwork
                {
                    UseIPv4 = true,
                    UseIPv6 = true,
                },
                ByAddresses = new ByAddresses
                {
                    Addresses = new List<string>() { "192.168.50.55", "192.168.50.56" }
                },
                ByRangesAddresses = new ByRangesAddresses
                {
                    RangesAddresses = new List<DiscoveryRange>
                    {
                        new DiscoveryRange {StartIp = "192.168.40.1", EndIp = "192.168.40.254"},
                        new DiscoveryRange {StartIp = "192.168.50.1", EndIp = "192.168.50.254"},
                    }
                },
                ByImportingAddresses = new ByImportingAddresses
                {
                    Addresses = new List<string>() { "192.168.50.57", "192.168.50.58" }
                },
                DeviceConnectionParams = new DeviceConnectionParams
                {
                    TcpPort = 9100,
                    SnmpTimeout = 10,
                    SnmpRetries = 0,
                    IsUseSSL = false,
                    AuthenticationType = AuthenticateModeValues.Default,
                    IsUseSnmpv1v2 = true,
                    IsUseSnmpv3 = false,
                    ReadCommunity = "public",
                    WriteCommunity = "public",

                    LoginUserName = "Admin",
                    LoginPassword = "Admin",

                    SnmpV3UserName = "Admin",
                    SnmpV3Password = "administrator",
                    SnmpV3PrivacyPassword = "administrator",
                    SnmpV3Authentycation = false,
                    SnmpV3AuthentycationMethod = AuthProtocol.SHA1,
                    SnmpV3IsEncryption = false,
                    SnmpV3EncryptionType = PrivProtocol.Aes128,
                    CommandCenterPassword = "admin00",
                },
                AutomaticDiscovery = new AutomaticDiscovery
                {
                    OnUpdatesToNetworkConfig = false,
                    Schedule = new DiscoverySchedule
                    {
                        Mode = RecurrenceMode.Weekly,
                        MonthDay = 0,
                        Weekday = Weekdays.Monday,
                        Time = "10:00"
                    }
                },
            };
            // Returned as object, so a caller must cast to DiscoveryDetails to read it.
            return result;
        }
    }
}
