/*
 * Finds SNMP devices on the local network by sending IPv4 broadcast and IPv6 multicast probes in
 * parallel and collecting the addresses that answer. ResolveTargets builds one SNMPv3 parameter
 * set that every v3 probe shares. For each enabled address family it queues a v1/v2 probe and/or a
 * v3 probe per address from PrinterDiscoverer, plus one DiscoverLocalDeviceAgents probe. After all
 * tasks finish, each returned address becomes an IP_ADDRESS OperationTarget, with any IPv6 scope
 * suffix removed.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Discoverer;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;
using VELRITIX.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Discovery.Operations
{
    /// <summary>
    /// Local network discovery using broadcast and multicast
    /// </summary>
    internal class DeviceDiscoverer : IDiscoveryTargetLocator
    {
        private const int snmpPort = 161;

        /// <summary>
        /// Used both as the SnmpParams timeout and as the timeout argument of every v1/v2 and agent
        /// probe.
        /// </summary>
        private const int timeout = 5000;

        /// <summary>
        /// Resolved from the IoC container only on first access to Logger, not when the instance is
        /// created.
        /// </summary>
        private readonly Lazy<ILogger<DeviceDiscoverer>> logger = IoC.Instance().GetLazy<ILogger<DeviceDiscoverer>>();

        private ILogger<DeviceDiscoverer> Logger => logger.Value;

        /// <summary>
        /// Discover devices on the local network using broadcast and multicast probes
        /// </summary>
        /// <param name="discoveryDetails">Discovery Details containing authentication details</param>
        public async Task<List<OperationTarget>> ResolveTargets(DiscoveryDetails discoveryDetails)
        {
            // Holds every probe started below. Each probe yields a set of responding addresses,
            // which may be null or empty.
            List<Task<ISet<IPAddress>>> tasks = new List<Task<ISet<IPAddress>>>();

            //This IP is ignored by SNMP probing and is only required to have
            //valid values for sending SNMP probe.
            var snmpParams = new SnmpParams("127.0.0.1")
            {
                Port = snmpPort,
                Timeout = timeout,

                //These parameters are necessary only for SNMPv3 scans.
                Protocol = ProtocolVersion.V3,
                Level = discoveryDetails.DeviceConnectionParams.SnmpV3Authentycation
                    ? discoveryDetails.DeviceConnectionParams.SnmpV3IsEncryption
                        ? SecLevel.AUTH_ENCRYPT
                        : SecLevel.AUTH_NO_ENCRYPT
                    : SecLevel.NO_AUTH,
                Hash = discoveryDetails.DeviceConnectionParams.SnmpV3AuthentycationMethod,
                Encryption = discoveryDetails.DeviceConnectionParams.SnmpV3EncryptionType,
                User = discoveryDetails.DeviceConnectionParams.SnmpV3UserName,
                Password = discoveryDetails.DeviceConnectionParams.SnmpV3Password,
                PrivacyPassword = discoveryDetails.DeviceConnectionParams.SnmpV3PrivacyPassword,
                ContextName = discoveryDetails.DeviceConnectionParams.SnmpV3ContextName,
            };

            //Discover using SNMP (Broadcast)
            if (discoveryDetails.ByLocalNetwork.UseIPv4)
            {
                // Each broadcast address gets up to two probes, one per enabled SNMP version. With
                // both version flags off, only the agent probe after this loop runs for IPv4.
                foreach (var broadcastAddress in PrinterDiscoverer.BroadcastAddresses())
                {
                    Logger.LogInformation($"Local Network: Broadcast {broadcastAddress}");

                    if (discoveryDetails.DeviceConnectionParams.IsUseSnmpv1v2)
                    {
                        tasks.Add(
                            PrinterDiscoverer.DiscoverAllAsync(
                                broadcastAddress,
                                snmpPort,
                                discoveryDetails.DeviceConnectionParams.ReadCommunity,
                                timeout));
                    }

                    if (discoveryDetails.DeviceConnectionParams.IsUseSnmpv3)
                    {
                        tasks.Add(
                            PrinterDiscovererSNMPv3.DiscoverAllAsync(
                                broadcastAddress,
                                snmpParams));
                    }
                }

                tasks.Add(PrinterDiscoverer.DiscoverLocalDeviceAgents(IPAddress.Broadcast, timeout));
            }

            //Discover using SNMP (Multicast)
            if (discoveryDetails.ByLocalNetwork.UseIPv6)
            {
                foreach (var ipv6Address in PrinterDiscoverer.MulticastIPv6Addresses())
                {
                    Logger.LogInformation($"Local Network: Multicast {ipv6Address}");

                    if (discoveryDetails.DeviceConnectionParams.IsUseSnmpv1v2)
                    {
                        tasks.Add(
                            PrinterDiscoverer.DiscoverAllAsync(
                                ipv6Address,
                                snmpPort,
                                discoveryDetails.DeviceConnectionParams.ReadCommunity,
                                timeout));
                    }

                    if (discoveryDetails.DeviceConnectionParams.IsUseSnmpv3)
                    {
                        tasks.Add(
                            PrinterDiscovererSNMPv3.DiscoverAllAsync(
                                ipv6Address,
                                snmpParams));
                    }
                }

                // ff02::1 is the IPv6 all-nodes link-local multicast group. Like the IPv4 agent
                // probe, this one runs once per IPv6 scan whatever the version flags are.
                tasks.Add(
                    PrinterDiscoverer.DiscoverLocalDeviceAgents(
                        IPAddress.Parse("ff02::1"),
                        timeout)
                );
            }

            //Wait for all
            await Task.WhenAll(tasks.ToArray());

            var discoveredIPList = new List<OperationTarget>();

            // Every task has already completed, so awaiting it here only unwraps its result. If
            // any probe faulted, Task.WhenAll has already thrown and this loop is never reached.
            foreach (var task in tasks)
            {
                var ips = await task;
                // Null and empty results are skipped. An address that answers several probes, e.g.
                // both a v1/v2 and a v3 probe, is added once per probe.
                if (ips != null && ips.Any())
                {
                    foreach (var ip in ips)
                    {
                        Logger.LogInformation($"Local Network - Found {ip}");
                        discoveredIPList.Add(new OperationTarget
                        {
                            Target = TrimIPv6Scope(ip),
                            TargetType = TargetType.IP_ADDRESS
                        });
                    }
                }
            }

            // Empty when neither IPv4 nor IPv6 is enabled or when no device answered.
            return discoveredIPList;
        }

        /// <summary>
        /// Trim the scope for the IP address if present
        /// Example: fe80::ac8c:23ff:fee1:d697%9
        /// </summary>
        private string TrimIPv6Scope(IPAddress address)
        {
            var ipv6word = address.ToString();

            // Everything from the first '%' onward is removed, e.g. "fe80::ac8c:23ff:fee1:d697%9"
            // becomes "fe80::ac8c:23ff:fee1:d697". IPv4 strings contain no '%' and come back
            // unchanged.
            var slash = ipv6word.IndexOf('%');
            if (-1 < slash)
            {
                ipv6word = ipv6word.Remove(slash);
            }

            return ipv6word;
        }
    }
}
