/*
 * Finds devices on the local network by starting concurrent probes and merging their answers into
 * IP targets. For every IPv4 broadcast address and/or IPv6 multicast address reported by
 * PrinterDiscoverer, it starts an SNMPv1/v2 probe, an SNMPv3 probe or both, depending on the
 * connection flags. It also adds one local-agent probe for each enabled address family. It waits
 * for all probes, then flattens the returned address sets into OperationTargets, stripping any
 * IPv6 zone suffix. If neither UseIPv4 nor UseIPv6 is set, no probes run and the list comes back
 * empty.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Discoverer;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;
using VELRITIX.Utility.DomainModel.Discovery;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace VELRITIX.Manager.Discovery.Services
{
    internal class LocalNetworkAddressesProvider : ILocalNetworkAddressesProvider
    {
        /// <summary>
        /// Port 161 is the standard SNMP agent port, used for both SNMP versions.
        /// </summary>
        private const int SnmpDevicesDiscoveryUdpPort = 161;
        /// <summary>
        /// Every probe receives the same 5000 ms timeout.
        /// </summary>
        private const int TimeoutMs = 5000;

        private readonly Lazy<ILogger<LocalNetworkAddressesProvider>> lazyLog = IoC.Instance().GetLazy<ILogger<LocalNetworkAddressesProvider>>();
        private ILogger<LocalNetworkAddressesProvider> logger => lazyLog.Value;

        public async Task<List<OperationTarget>> GetLocalNetworkTargetsForDiscovering(DiscoveryDetails discoveryDetails)
        {
            var taskList = new List<Task<ISet<IPAddress>>>();
            
            // A single SnmpParams object is built here and shared by every SNMPv3 probe. Each of
            // those probes is given its own target address separately. The security level is
            // NOAUTH_NOPRIV when authentication is off, AUTH_PRIV when authentication and
            // encryption are both on, and AUTH_NOPRIV when only authentication is on.
            SnmpParams snmpParams = new SnmpParams("127.0.0.1")
            {
                Port = SnmpDevicesDiscoveryUdpPort,
                Timeout = TimeoutMs,
                Protocol = ProtocolVersion.SNMPv3,
                Level = discoveryDetails.DeviceConnectionParams.SnmpV3Authentycation ? (discoveryDetails.DeviceConnectionParams.SnmpV3IsEncryption ? SecLevel.AUTH_PRIV : SecLevel.AUTH_NOPRIV) : SecLevel.NOAUTH_NOPRIV,
                Hash = discoveryDetails.DeviceConnectionParams.SnmpV3AuthentycationMethod,
                Encryption = discoveryDetails.DeviceConnectionParams.SnmpV3EncryptionType,
                User = discoveryDetails.DeviceConnectionParams.SnmpV3UserName,
                Password = discoveryDetails.DeviceConnectionParams.SnmpV3Password,
                PrivacyPassword = discoveryDetails.DeviceConnectionParams.SnmpV3PrivacyPassword,
                ContextName = discoveryDetails.DeviceConnectionParams.SnmpV3ContextName
            };

            if (discoveryDetails.ByLocalNetwork.UseIPv4)
            {
                // Example: with two broadcast addresses and both SNMP flags on, this loop adds
                // four tasks, and the local-agent probe below brings the IPv4 total to five.
                foreach (IPAddress broadcastAddress in PrinterDiscoverer.BroadcastAddresses())
                {
                    logger.LogInformation($"Local Network: Broadcast {broadcastAddress}");

                    if (discoveryDetails.DeviceConnectionParams.IsUseSnmpv1v2)
                    {
                        taskList.Add(PrinterDiscoverer.DiscoverAllAsync(broadcastAddress, SnmpDevicesDiscoveryUdpPort,
                            discoveryDetails.DeviceConnectionParams.ReadCommunity, TimeoutMs));
                    }
                    if (discoveryDetails.DeviceConnectionParams.IsUseSnmpv3)
                    {
                        taskList.Add(PrinterDiscovererSNMPv3.DiscoverAllAsync(broadcastAddress, snmpParams));
                    }
                }
                // The local-agent probe is added whichever SNMP flags are set, and it targets the
                // limited broadcast address 255.255.255.255.
                taskList.Add(PrinterDiscoverer.DiscoverLocalDeviceAgents(IPAddress.Broadcast, TimeoutMs));
            }
            if (discoveryDetails.ByLocalNetwork.UseIPv6)
            {
                foreach (IPAddress address in PrinterDiscoverer.MulticastIPv6Addresses())
                {
                    logger.LogInformation($"Local Network: Multicast {address}");

                    if (discoveryDetails.DeviceConnectionParams.IsUseSnmpv1v2)
                    {
                        taskList.Add(PrinterDiscoverer.DiscoverAllAsync(address, SnmpDevicesDiscoveryUdpPort,
                            discoveryDetails.DeviceConnectionParams.ReadCommunity, TimeoutMs));
                    }
                    if (discoveryDetails.DeviceConnectionParams.IsUseSnmpv3)
                    {
                        taskList.Add(PrinterDiscovererSNMPv3.DiscoverAllAsync(address, snmpParams));
                    }
                }
                // ff02::1 is the IPv6 all-nodes link-local multicast group, the IPv6 counterpart
                // of the IPv4 broadcast probe.
                taskList.Add(PrinterDiscoverer.DiscoverLocalDeviceAgents(IPAddress.Parse("ff02::1"), TimeoutMs));
            }

            // If any probe faults, WhenAll rethrows and no targets are returned at all.
            await Task.WhenAll(taskList.ToArray());

            var discoveryTargets = new List<OperationTarget>();

            foreach (var task in taskList)
            {
                // Every task has already completed, so awaiting here only fetches its result.
                var addresses = await task;
                // Null or empty results are skipped. Duplicates are not removed, so a device
                // answering two probes appears twice.
                if (addresses != null && addresses.Any())
                {
                    foreach (var ipAddress in addresses)
                    {
                        logger.LogInformation($"Local Network - Found {ipAddress}");
                        discoveryTargets.Add(new OperationTarget
                        {
                            Target = ConvertIpAddressToString(ipAddress),
                            TargetType = TargetType.IP
                        });
                    }
                }
            }

            return discoveryTargets;
        }

        /// <summary>
        /// Removes the zone index after '%', so "fe80::1%3" becomes "fe80::1". IPv4 text contains
        /// no '%' and is returned unchanged.
        /// </summary>
        private string ConvertIpAddressToString(IPAddress ipAddress)
        {
            var ipStr = ipAddress.ToString();
            var index = ipStr.IndexOf('%');
            if (index >= 0)
            {
                ipStr = ipStr.Remove(index);
            }
            return ipStr;
        }
    }
}
