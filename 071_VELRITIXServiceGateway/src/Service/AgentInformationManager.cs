/*
 * Collects facts about the host and the running agent for agent registration: the chosen network
 * adapter, product and OS, a version list, a fixed capability set and an identity derived from the
 * network data. GetNetworkInformation picks one adapter and builds its description through the
 * private helpers GetIP, GetEtherModeType and GetNetworkInterfaceType. Its result is meant to be
 * passed back into GetAgentUniqueInformation, which reads the MAC and IPv4 address from it. The
 * only state is the injected logger, so calls can happen in any order, apart from
 * GetAgentUniqueInformation needing a network result to fill its fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister;
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum;
using NetworkInterfaceType = VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.NetworkInterfaceType;
using VELRITIX.Service.Gateway.Models;
using VELRITIX.Service.Gateway.Service.Abstract;
namespace VELRITIX.Service.Gateway.Service
{
    public class AgentInformationManager : IAgentInformationManager
    {
        private readonly ILogger<IAgentInformationManager> _logger;

        /// <summary>
        /// A null logger is rejected here, so _logger is never null in the methods below.
        /// </summary>
        public AgentInformationManager(ILogger<IAgentInformationManager> logger)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("ILogger<IHardwareManager>");
            }

            _logger = logger;
        }

        /// <summary>
        /// Get Network Information.
        /// </summary>
        public async Task<NetworkInterfaceInformation> GetNetworkInformation()
        {
            // Takes the first adapter, in the order the OS lists them, whose MAC renders as
            // non-empty hex (for example "00155D012A3B"). Adapters without a hardware address,
            // such as a typical loopback, are skipped.
            var netInterface = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => !string.IsNullOrEmpty(n.GetPhysicalAddress().ToString()));
            if (netInterface == null)
            {
                _logger.LogDebug("HardwareManager.GetNetworkInformation(): no network interfaces");

                // Callers get null rather than an exception when no adapter qualifies, and
                // GetAgentUniqueInformation accepts that null.
                return null;
            }

            var macAddress = netInterface.GetPhysicalAddress().ToString();

            var interfaceType = GetEtherModeType(netInterface.NetworkInterfaceType);
            var hostName = Dns.GetHostName();
            // May be null when the chosen adapter has no IPv4 unicast address.
            var ipV4 = GetIP(netInterface);
            var networkInterfaceType = GetNetworkInterfaceType(netInterface);
            var networkInformation = new NetworkInformation
            {
                EtherMode = interfaceType,
                HostName = hostName,
                IPV4 = ipV4,
                NetworkInterfaceType = networkInterfaceType
            };

            return new NetworkInterfaceInformation
            {
                NetworkInformation = networkInformation,
                MACAddress = macAddress,
            };
        }

        /// <summary>
        /// Product name is fixed, and OSVersion is the same runtime description that
        /// GetAgentVersionInfo reports under OSVersion.
        /// </summary>
        public async Task<AgentProductInformation> GetAgentProductionInformation()
        {
            return new AgentProductInformation
            {
                ProductName = "OBROVIK",
                OSVersion = RuntimeInformation.OSDescription
            };
        }

        /// <summary>
        /// The architecture is lower-cased, so an X64 enum value is reported as "x64".
        /// </summary>
        public async Task<IEnumerable<AgentVersionInfo>> GetAgentVersionInfo()
        {
            // The VELVIREL version and revision are fixed strings, while the agent version comes from
            // this assembly's informational version.
            return new List<AgentVersionInfo>
            {
                new AgentVersionInfo{ AgentVersionType = AgentVersionInformationType.AgentVersion, Version = GetAssemblyVersion() },
                new AgentVersionInfo{ AgentVersionType = AgentVersionInformationType.OSVersion, Version = RuntimeInformation.OSDescription },
                new AgentVersionInfo{ AgentVersionType = AgentVersionInformationType.VELVIRELVersion,  Version = "1.0" },
                new AgentVersionInfo{ AgentVersionType = AgentVersionInformationType.VELVIRELRevision,  Version = "1.4" },
                 new AgentVersionInfo{ AgentVersionType = AgentVersionInformationType.OSArchitecture,  Version = RuntimeInformation.OSArchitecture.ToString().ToLower() },
            };
        }

        /// <summary>
        /// Every value here is constant: one supported command, upgrade_firmware, MaxCommands of 1
        /// and relay off.
        /// </summary>
        public async Task<AgentCapability> GetAgentCapability()
        {
            return new AgentCapability
            {
                SupportedCommand = new List<CommandInfo> { new CommandInfo { Name = "upgrade_firmware" } },
                MaxCommands = 1,
                RelayServer = OnOffType.Off
            };
        }

        public async Task<AgentUniqueInformation> GetAgentUniqueInformation(string description, NetworkInterfaceInformation netInfo)
        {
            var agentUniqueInformation = new AgentUniqueInformation
            {
                Description = description
            };
            try
            {
                // A null netInfo gives a null MacAddress instead of failing here.
                agentUniqueInformation.MacAddress = netInfo != null ? netInfo.MACAddress : null;
                agentUniqueInformation.AssetNumber = "obrovik" + netInfo.NetworkInformation.IPV4.IPAddress.Replace(".", string.Empty);
            }
            catch (NullReferenceException) { }
            return agentUniqueInformation;
        }

        #region Private Method
        /// <summary>
        /// Get IPV4.
        /// </summary>
        /// <param name="netInterface"></param>
        /// <returns></returns>
        private IPV4 GetIP(NetworkInterface netInterface)
        {
            // Only the first IPv4 unicast address is used. An adapter with only IPv6 addresses
            // yields null for the whole IPV4 block.
            var ipAddress = netInterface.GetIPProperties().UnicastAddresses.FirstOrDefault(o => o.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
            if (ipAddress == null)
            {
                return null;
            }

            // An adapter without an IPv4 gateway (such as loopback) reports none.
            var gateway = netInterface.GetIPProperties().GatewayAddresses.FirstOrDefault(o => o.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);

            // DNS servers are filtered to IPv4 as well, keeping the order the adapter reports.
            var dnsServer = netInterface.GetIPProperties().DnsAddresses.Where(o => o.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).ToArray();

            var firstDns = string.Empty;
            var secondDns = string.Empty;

            // With three or more servers only the first two are kept, with one the secondary stays
            // an empty string, and with none both are empty strings rather than null.
            if (dnsServer.Length >= 2)
            {
                firstDns = dnsServer[0].ToString();
                secondDns = dnsServer[1].ToString();
            }
            else if (dnsServer.Length > 0)
            {
                firstDns = dnsServer[0].ToString();
            }

            return new IPV4
            {
                Protocol = OnOffType.On,
                // Windows reports both; elsewhere .NET cannot tell them, and they are reported off.
                DHCP = OperatingSystem.IsWindows() && netInterface.GetIPProperties().GetIPv4Properties().IsDhcpEnabled ? OnOffType.On : OnOffType.Off,
                AutoIp = OperatingSystem.IsWindows() && netInterface.GetIPProperties().GetIPv4Properties().IsAutomaticPrivateAddressingEnabled ? OnOffType.On : OnOffType.Off,
                IPAddress = ipAddress.Address.ToString(),
                SubNetMask = ipAddress.IPv4Mask.ToString(),
                DefaultGateway = gateway?.Address.ToString(),
                DomainName = netInterface.GetIPProperties().DnsSuffix,
                PrimaryDNSServer = firstDns,
                SecondaryDNSServer = secondDns
            };
        }

        /// <summary>
        /// Get NetworkInterfaceType.
        /// </summary>
        /// <param name="netInterface"></param>
        /// <returns></returns>
        private NetworkInterfaceType GetNetworkInterfaceType(NetworkInterface netInterface)
        {
            // Only 802.11 adapters count as wireless; every other type, including tunnels and
            // loopback, is reported as wired.
            if (netInterface.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211)
            {
                return NetworkInterfaceType.Wireless;
            }
            return NetworkInterfaceType.Wire;
        }

        /// <summary>
        /// Get Eth Mode.
        /// </summary>
        /// <param name="nType"></param>
        /// <returns></returns>
        private EtherModeType GetEtherModeType(System.Net.NetworkInformation.NetworkInterfaceType nType)
        {
            // Only the fast and gigabit Ethernet types get a fixed mode. Both fast Ethernet
            // variants map to the same 100BASE-TX value, and plain Ethernet or any other type
            // falls back to Automatic.
            EtherModeType interfaceType = EtherModeType.Automatic;

            switch (nType)
            {
                case System.Net.NetworkInformation.NetworkInterfaceType.FastEthernetFx:
                    interfaceType = EtherModeType.Mode100BASETX;
                    break;
                case System.Net.NetworkInformation.NetworkInterfaceType.FastEthernetT:
                    interfaceType = EtherModeType.Mode100BASETX;
                    break;
                case System.Net.NetworkInformation.NetworkInterfaceType.GigabitEthernet:
                    interfaceType = EtherModeType.Mode1000BASET;
                    break;
                default:
                    interfaceType = EtherModeType.Automatic;
                    break;
            }

            return interfaceType;
        }

        private string GetAssemblyVersion()
        {
            // The gateway service's code is built into the program's assembly.
            var assembly = typeof(AgentInformationManager).Assembly;
            // First throws if the assembly carries no informational-version attribute, so the
            // build must set one for GetAgentVersionInfo to succeed.
            var version = (AssemblyInformationalVersionAttribute)assembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute)).First();
            return version.InformationalVersion;
        }
        #endregion
    }
}
