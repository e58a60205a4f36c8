using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Lextm.SharpSnmpLib.Security;

using OBROVIK.Utility.Common.Log;

#nullable disable
namespace VELRITIX.AccessDevice.DeviceController.Discoverer
{
    /// <summary>
    /// Printers SNMPv1/v2c discoverer, with the local network addresses the discovery is sent to.
    /// The SNMPv3 counterpart is <see cref="PrinterDiscovererSNMPv3"/>.
    /// </summary>
    public class PrinterDiscoverer
    {
        private static readonly ILogger<PrinterDiscoverer> mLogger = Logger.Create<PrinterDiscoverer>();

        /// <summary>
        /// Printer MIB prtGeneralReset (1.3.6.1.2.1.43.5.1.1.3.1), the value the SNMPv3 discoverer
        /// reads too; only devices holding it count as printers.
        /// </summary>
        private static readonly ObjectIdentifier PrinterOid = new ObjectIdentifier(new uint[] { 1, 3, 6, 1, 2, 1, 43, 5, 1, 1, 3, 1 });

        /// <summary>
        /// All-nodes link-local multicast group.
        /// </summary>
        private static readonly IPAddress AllNodesIPv6 = IPAddress.Parse("ff02::1");

        private static readonly UserRegistry UserReg = new UserRegistry();

        #region [- Local network addresses -]

        /// <summary>
        /// The directed broadcast address of every IPv4 network this machine is on (interfaces up,
        /// loopback excluded), e.g. 192.168.50.255 for 192.168.50.3/24.
        /// </summary>
        public static IEnumerable<IPAddress> BroadcastAddresses()
        {
            var result = new List<IPAddress>();
            foreach (var unicast in UpInterfaces().SelectMany(n => n.GetIPProperties().UnicastAddresses))
            {
                if (unicast.Address.AddressFamily != AddressFamily.InterNetwork
                    || IPAddress.IsLoopback(unicast.Address)
                    || unicast.IPv4Mask == null)
                {
                    continue;
                }

                var address = unicast.Address.GetAddressBytes();
                var mask = unicast.IPv4Mask.GetAddressBytes();
                var broadcast = new byte[address.Length];
                for (var i = 0; i < address.Length; ++i)
                {
                    broadcast[i] = (byte)(address[i] | ~mask[i]);
                }

                var broadcastAddress = new IPAddress(broadcast);
                if (!result.Contains(broadcastAddress))
                {
                    result.Add(broadcastAddress);
                }
            }

            return result;
        }

        /// <summary>
        /// The all-nodes link-local multicast address (ff02::1) scoped to every IPv6 capable
        /// interface that is up (loopback excluded), e.g. ff02::1%3.
        /// </summary>
        public static IEnumerable<IPAddress> MulticastIPv6Addresses()
        {
            var result = new List<IPAddress>();
            foreach (var nic in UpInterfaces().Where(n => n.Supports(NetworkInterfaceComponent.IPv6)))
            {
                var properties = nic.GetIPProperties().GetIPv6Properties();
                if (properties == null)
                {
                    continue;
                }

                result.Add(new IPAddress(AllNodesIPv6.GetAddressBytes(), properties.Index));
            }

            return result;
        }

        #endregion

        #region [- Discovery -]

        /// <summary>
        /// Sends an SNMPv1 and an SNMPv2c get request for the printer MIB value to the address
        /// (broadcast, multicast or a host) and collects every device that answers it without error
        /// until no answer comes within the timeout.
        /// </summary>
        /// <param name="address">IP address to send discover request to.</param>
        /// <param name="port">SNMP port.</param>
        /// <param name="community">Read community.</param>
        /// <param name="timeout">Milliseconds to wait for each next answer.</param>
        /// <returns>Detected IP addresses.</returns>
        public static async Task<ISet<IPAddress>> DiscoverAllAsync(IPAddress address, int port, string community, int timeout)
        {
            mLogger.LogInformation($"Discover All {address}...");
            var result = new HashSet<IPAddress>();
            try
            {
                using var client = new UdpClient(address.AddressFamily);
                client.EnableBroadcast = true;

                var endpoint = new IPEndPoint(address, port);
                var requestIds = new HashSet<int>();
                foreach (var version in new[] { VersionCode.V1, VersionCode.V2 })
                {
                    var requestId = Messenger.NextRequestId;
                    requestIds.Add(requestId);
                    var request = new GetRequestMessage(
                        requestId,
                        version,
                        new OctetString(community ?? string.Empty),
                        new List<Variable> { new Variable(PrinterOid) });
                    var data = request.ToBytes();
                    await client.SendAsync(data, data.Length, endpoint);
                }

                do
                {
                    var receiveTask = client.ReceiveAsync();
                    if (await Task.WhenAny(receiveTask, Task.Delay(timeout)) != receiveTask)
                    {
                        mLogger.LogDebug($"DiscoverAllAsync: {address} - Finished by timeout");
                        break;
                    }

                    var received = await receiveTask;
                    try
                    {
                        var reply = MessageFactory.ParseMessages(received.Buffer, UserReg)[0];
                        if (reply.TypeCode() == SnmpType.ResponsePdu
                            && requestIds.Contains(reply.RequestId())
                            && reply.Pdu().ErrorStatus.ToInt32() == 0
                            && reply.Pdu().Variables.Count > 0
                            && IsValue(reply.Pdu().Variables[0].Data))
                        {
                            mLogger.LogInformation($"Discover {address} - Found {received.RemoteEndPoint.Address}");
                            result.Add(received.RemoteEndPoint.Address);
                        }
                    }
                    catch (Exception e)
                    {
                        mLogger.LogError($"DiscoverAllAsync: {address}: Processing answer from {received.RemoteEndPoint.Address}: {e}");
                    }
                }
                while (true);
            }
            catch (Exception e)
            {
                mLogger.LogError($"DiscoverAllAsync: {address}: {e}");
                throw;
            }

            if (result.Count == 0)
            {
                mLogger.LogError($"DiscoverAllAsync: {address}: Result - Nothing found");
            }

            return result;
        }

        /// <summary>
        /// Finds the local device agent (the agent serving USB printers of a PC) on this machine:
        /// the first own address of the address family of <paramref name="address"/> (IPv4 for
        /// the limited broadcast, IPv6 for a multicast group) whose agent reports at least one
        /// printer within the timeout. The agent answers only its web service, so the broadcast or
        /// multicast address itself only selects the address family.
        /// </summary>
        public static async Task<ISet<IPAddress>> DiscoverLocalDeviceAgents(IPAddress address, int timeout)
        {
            var result = new HashSet<IPAddress>();
            var ownAddresses = UpInterfaces()
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Select(u => u.Address)
                .Where(a => a.AddressFamily == address.AddressFamily && !IPAddress.IsLoopback(a))
                .ToList();

            foreach (var ownAddress in ownAddresses)
            {
                try
                {
                    var host = ownAddress.AddressFamily == AddressFamily.InterNetworkV6
                        ? $"[{ownAddress}]"
                        : ownAddress.ToString();
                    var enumerateTask = UsbDeviceController.GetDevicesSerialNumbers(host);
                    if (await Task.WhenAny(enumerateTask, Task.Delay(timeout)) != enumerateTask)
                    {
                        mLogger.LogDebug($"DiscoverLocalDeviceAgents: {ownAddress} - Finished by timeout");
                        continue;
                    }

                    var serialNumbers = await enumerateTask;
                    if (serialNumbers != null && serialNumbers.Length > 0)
                    {
                        mLogger.LogInformation($"DiscoverLocalDeviceAgents: {address} - Found agent at {ownAddress}");
                        result.Add(ownAddress);
                        break;
                    }
                }
                catch (Exception e)
                {
                    mLogger.LogDebug($"DiscoverLocalDeviceAgents: {ownAddress} - No agent: {e.Message}");
                }
            }

            return result;
        }

        #endregion

        #region [- Private -]

        private static IEnumerable<NetworkInterface> UpInterfaces()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up
                    && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
        }

        /// <summary>
        /// False for the SNMPv2 exception values a device answers for an object it does not have.
        /// </summary>
        private static bool IsValue(ISnmpData data)
        {
            return data != null
                && data.TypeCode != SnmpType.NoSuchObject
                && data.TypeCode != SnmpType.NoSuchInstance
                && data.TypeCode != SnmpType.EndOfMibView;
        }

        #endregion
    }
}
