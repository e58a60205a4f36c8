/*
 * Finds SNMPv3 devices by sending one unauthenticated discovery Get request over UDP, which may go
 * to a broadcast address, and then collecting Report replies until a receive wait times out or
 * fails. For each Report whose message ID matches the discovery request, a second, user-specific
 * Get for one OID is built from that report and sent to the replying device. The device's address
 * joins the result set only when that Get returns an error-free Response with the expected message
 * ID. ReceiveAsync signals the end of the stream with a sentinel endpoint whose port is
 * DiscoveryPort. GetAsync sends each follow-up request with a bounded number of timed attempts.
 * The logger, user registry and empty security parameters are static and shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Lextm.SharpSnmpLib.Security;

using OBROVIK.Utility.Common.Log;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;

#nullable disable
namespace VELRITIX.AccessDevice.DeviceController.Discoverer
{
    /// <summary>
    /// Printers SNMPv3 discoverer.
    /// </summary>
    public class PrinterDiscovererSNMPv3
    {
        /// <summary>
        /// Shared by every call of this static class; all failures are reported here and most of
        /// them are not rethrown.
        /// </summary>
        private static readonly ILogger<PrinterDiscovererSNMPv3> mLogger = Logger.Create<PrinterDiscovererSNMPv3>();
        /// <summary>
        /// Port of the sentinel endpoint that ReceiveAsync returns on timeout or failure, and
        /// ReceiveAllAsync stops when it sees it. A real datagram whose source port equals this
        /// value would also end the receive loop.
        /// </summary>
        private const int DiscoveryPort = 8;
      
        /// <summary>
        /// User registry.
        /// </summary>
        private static readonly UserRegistry UserReg = new UserRegistry();

        /// <summary>
        /// Empty security parameters for discovery.
        /// </summary>
        private static readonly SecurityParameters EmptySecParam = new SecurityParameters(OctetString.Empty, Integer32.Zero, Integer32.Zero, OctetString.Empty, OctetString.Empty, OctetString.Empty);

        #region [- Public Methods -]

        /// <summary>
        /// Discover the network for all SNMPv3 printers asynchronously.
        /// </summary>
        /// <param name="address">IP address to send discover request to.</param>
        /// <param name="snmpParams">SNMP parameters to be used.</param>
        /// <returns>Detected IP addresses.</returns>
        public static async Task<ISet<IPAddress>> DiscoverAllAsync(IPAddress address, SnmpParams snmpParams)
        {
            // Builds two messages that share IDs, sends one datagram, and hands the same client to
            // ReceiveAllAsync, which produces the result.
            mLogger.LogInformation($"Discover All {address}...");
            // Both IDs are reused by the report and the request, so ReceiveAllAsync can match each
            // Report reply against request.MessageId().
            var messageId = Messenger.NextMessageId;
            var requestId = Messenger.NextRequestId;
            // An empty report with Reportable set, empty security parameters and no variables; it
            // serves only as the discovery context passed into the request below.
            var report = new ReportMessage(
                VersionCode.V3,
                new Header(
                    new Integer32(messageId),
                    new Integer32(Messenger.MaxMessageSize),
                    Levels.Reportable),
                EmptySecParam,
                new Scope(
                    OctetString.Empty,
                    OctetString.Empty,
                    new GetRequestPdu(
                        requestId,
                        new List<Variable>())),
                DefaultPrivacyProvider.DefaultPair,
                null);
            // Discovery request with empty user name, empty context name and no variables, using
            // the default (no auth, no privacy) provider pair.
            var request = new GetRequestMessage(
                VersionCode.V3,
                messageId,
                requestId,
                OctetString.Empty,
                OctetString.Empty,
                new List<Variable>(),
                DefaultPrivacyProvider.DefaultPair,
                Messenger.MaxMessageSize,
                report);

            // Errors from socket creation, sending or the receive loop are logged and then
            // rethrown to the caller.
            try
            {
                // The same client sends the request and receives every reply, so it must stay open
                // until ReceiveAllAsync finishes; it is disposed when this method returns.
                using var client = new UdpClient(address.AddressFamily);

                // send request
                var endpoint = new IPEndPoint(
                    address,
                    snmpParams.Port);

                // Allows address to be a broadcast address, so several devices can answer one
                // datagram; each answer is handled in turn by the receive loop.
                client.EnableBroadcast = true;

                var data = request.ToBytes();
                await client
                    .SendAsync(
                        data,
                        data.Length,
                        endpoint);

                // receive response
                return await ReceiveAllAsync(
                        address,
                        snmpParams,
                        request,
                        client);
            }
            catch (Exception e)
            {
                mLogger.LogError($"DiscoverAllAsync: {address}: {e}");
                // The bare throw keeps the original stack trace after the exception is logged.
                throw;
            }
        }
        #endregion

        #region [- Private - Network -]
        /// <summary>
        /// Reads one datagram at a time, each wait bounded by snmpParams.Timeout, so the loop ends
        /// only after a wait yields nothing, a receive fails, or a Report has a wrong message ID.
        /// The HashSet keeps an address once even if a device answers twice.
        /// </summary>
        private static async Task<ISet<IPAddress>> ReceiveAllAsync(
            IPAddress discoverer,
            SnmpParams snmpParams,
            ISnmpMessage request,
            UdpClient client)
        {
            var result = new HashSet<IPAddress>();
            do
            {
                // ConfigureAwait(false) lets the loop continue on a thread-pool thread rather than
                // the caller's context.
                var udpReceiveResult = await ReceiveAsync(discoverer, client, snmpParams.Timeout).ConfigureAwait(false);

                // The discovery port marks the end of receiving (timeout or failure).
                if (udpReceiveResult.RemoteEndPoint.Port != DiscoveryPort)
                {
                    // The sender of this datagram becomes the target of the follow-up Get below.
                    IPAddress address = udpReceiveResult.RemoteEndPoint.Address;
                    // Any parse or processing error for this one datagram is logged, and the loop
                    // then moves on to the next datagram.
                    try
                    {
                        // Only the first message parsed from the datagram is used; UserReg
                        // supplies the user data needed for parsing.
                        var reply = MessageFactory.ParseMessages(udpReceiveResult.Buffer, UserReg)[0];
                        // Replies that are not Reports are skipped without logging, and the loop
                        // keeps receiving.
                        if (reply.TypeCode() == SnmpType.ReportPdu)
                        {
                            var requestId = request.MessageId();
                            var responseId = reply.MessageId();
                            // A mismatch ends the whole receive loop through break, not just this
                            // datagram, so replies still queued are never processed.
                            if (responseId != requestId)
                            {
                                mLogger.LogError($"ReceiveAllAsync: {discoverer}: Report - Invalid responseId({responseId}) != requestId({requestId})");
                                break;
                            }
                            else
                            {
                                // The report reply is passed as the last argument of the
                                // GetRequestMessage below, so the follow-up request is built
                                // against this agent's report rather than the empty discovery one.
                                var message = (ReportMessage)reply;

                                // Retrieve current value of parameter.
                                var varb = new List<Variable>
                                {
                                    new Variable(new ObjectIdentifier(new uint[] { 1, 3, 6, 1, 2, 1, 43, 5, 1, 1, 3, 1 })) // 1.3.6.1.2.1.43.5.1.1.3.1
                                };

                                // NoAuthNoPriv uses default providers; AuthNoPriv uses a hash
                                // provider keyed by Password with default privacy; AuthPriv adds
                                // DES or AES keyed by PrivacyPassword. For any other level both
                                // stay null.
                                IAuthenticationProvider auth = null;
                                IPrivacyProvider priv = null;
                                if (snmpParams.Level == SecLevel.NoAuthNoPriv)
                                {
                                    auth = DefaultAuthenticationProvider.Instance;
                                    priv = new DefaultPrivacyProvider(auth);
                                }
                                else
                                {
                                    if (snmpParams.Level == SecLevel.AuthNoPriv || snmpParams.Level == SecLevel.AuthPriv)
                                    {
                                        // Each case turns the same Password string into a provider
                                        // for the chosen hash algorithm.
                                        switch (snmpParams.Hash)
                                        {
                                            case AuthProtocol.MD5:
                                                auth = new MD5AuthenticationProvider(new OctetString(snmpParams.Password));
                                                break;

                                            case AuthProtocol.SHA1:
                                                auth = new SHA1AuthenticationProvider(new OctetString(snmpParams.Password));
                                                break;

                                            case AuthProtocol.SHA224:
                                                auth = new SHA224AuthenticationProvider(new OctetString(snmpParams.Password));
                                                break;

                                            case AuthProtocol.SHA256:
                                                auth = new SHA256AuthenticationProvider(new OctetString(snmpParams.Password));
                                                break;

                                            case AuthProtocol.SHA384:
                                                auth = new SHA384AuthenticationProvider(new OctetString(snmpParams.Password));
                                                break;

                                            case AuthProtocol.SHA512:
                                                auth = new SHA512AuthenticationProvider(new OctetString(snmpParams.Password));
                                                break;

                                            // An unknown hash value is logged and falls back to
                                            // the default provider instead of failing the device.
                                            default:
                                                mLogger.LogError("SendRequest: Undefined SNMPv3 AuthProtocol type: " + snmpParams.Hash.ToString());
                                                auth = DefaultAuthenticationProvider.Instance;
                                                break;
                                        }

                                        if (snmpParams.Level == SecLevel.AuthNoPriv)
                                        {
                                            priv = new DefaultPrivacyProvider(auth);
                                        }
                                        else if (snmpParams.Level == SecLevel.AuthPriv)
                                        {
                                            // For AuthPriv an unknown encryption value falls back
                                            // to the default privacy provider, still paired with
                                            // the chosen authentication provider.
                                            switch (snmpParams.Encryption)
                                            {
                                                case PrivProtocol.DES:
                                                    priv = new DESPrivacyProvider(new OctetString(snmpParams.PrivacyPassword), auth);
                                                    break;

                                                case PrivProtocol.AES:
                                                    priv = new AESPrivacyProvider(new OctetString(snmpParams.PrivacyPassword), auth);
                                                    break;

                                                default:
                                                    priv = new DefaultPrivacyProvider(auth);
                                                    break;
                                            }
                                        }
                                    }
                                }

                                // Fresh IDs are used here because the response is matched against
                                // req.MessageId() below, not against the discovery IDs. A null,
                                // empty or whitespace ContextName becomes an empty context.
                                var req = new GetRequestMessage(
                                    VersionCode.V3,
                                    Messenger.NextMessageId, // no matter what
                                    Messenger.NextRequestId, // no matter what
                                    new OctetString(snmpParams.User),
                                    new OctetString(string.IsNullOrWhiteSpace(snmpParams.ContextName) ? string.Empty : snmpParams.ContextName),
                                    varb,
                                    priv,
                                    Messenger.MaxMessageSize,
                                    message);

                                // Stays null when GetAsync throws, which leads to the "not
                                // responding" log below.
                                ISnmpMessage response = null;
                                try
                                {
                                    // Blocks on GetAsync with one attempt (retry 1) and the same
                                    // timeout, so datagrams from other devices wait until this
                                    // device is handled.
                                    response = GetAsync(req, address, snmpParams.Port, snmpParams.Timeout, 1).ConfigureAwait(false).GetAwaiter().GetResult();
                                }
                                catch (Exception e)
                                {
                                    mLogger.LogError($"ReceiveAllAsync: {discoverer}: GetAsync(General Reset) from {address}: {e}");
                                }

                                if (response != null)
                                {
                                    var code = response.TypeCode();
                                    // A device counts as found only if three checks pass in order:
                                    // a ResponsePdu type, a matching message ID and error status
                                    // 0. Every failing branch only logs.
                                    if (code == SnmpType.ResponsePdu)
                                    {
                                        var actualResponseId = response.MessageId();
                                        var expectedResponseId = req.MessageId();
                                        if (actualResponseId == expectedResponseId)
                                        {
                                            var error = response.Pdu().ErrorStatus.ToInt32();
                                            if (error == 0)
                                            {
                                                // Joins the returned values into text used only for
                                                // the log, with "n/a" for missing data; two
                                                // variables with data 5 and null give "5, n/a".
                                                var sb = new StringBuilder();
                                                var vars = response.Pdu().Variables;
                                                for (var i = 0; i < vars.Count; ++i)
                                                {
                                                    if (i != 0)
                                                    {
                                                        sb.Append(", ");
                                                    }

                                                    var data = vars[i].Data;
                                                    if (data != null)
                                                    {
                                                        sb.Append(data.ToString());
                                                    }
                                                    else
                                                    {
                                                        sb.Append("n/a");
                                                    }
                                                }
                                                mLogger.LogInformation($"Discover {discoverer} - Found {address} (General Reset: {sb.ToString()})");
                                                // Adding the replier's address, not the discoverer
                                                // address, lets one broadcast yield several entries.
                                                result.Add(address);
                                            }
                                            else
                                            {
                                                mLogger.LogError($"ReceiveAllAsync: {discoverer}: General Reset {address} [Context: {snmpParams.ContextName}] - Error status: {error}");
                                            }
                                        }
                                        else
                                        {
                                            mLogger.LogError($"ReceiveAllAsync: {discoverer}: General Reset {address} [Context: {snmpParams.ContextName}] - Invalid responseId({actualResponseId}) != requestId({expectedResponseId})");
                                        }
                                    }
                                    else
                                    {
                                        mLogger.LogError($"ReceiveAllAsync: {discoverer}: General Reset {address} [Context: {snmpParams.ContextName}] - Response Type Code: {code}");
                                    }
                                }
                                else
                                {
                                    mLogger.LogError($"ReceiveAllAsync: {discoverer}: General Reset {address} [Context: {snmpParams.ContextName}] - Device is not responding");
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Covers parse errors, a failed cast and other exceptions for this sender;
                        // discovery continues with the next datagram.
                        mLogger.LogError($"ReceiveAllAsync: {discoverer}: Processing General Reset from {address} [Context: {snmpParams.ContextName}]: {e}");
                    }
                }
                else
                {
                    // The sentinel port was seen, so no more replies are expected.
                    break;
                }
            }
            while (true);

            // An empty set is returned, not null; nothing found is only logged as an error.
            if (result.Count == 0)
            {
                mLogger.LogError($"ReceiveAllAsync: {discoverer}: Result - Nothing found");
            }

            return result;
        }

        /// <summary>
        /// Races one receive against a delay of timeout milliseconds. On timeout or exception it
        /// returns a sentinel instead of throwing, so callers only need to check the port.
        /// </summary>
        private static async Task<UdpReceiveResult> ReceiveAsync(IPAddress address, UdpClient client, int timeout)
        {
            try
            {
                var receiveTask = client.ReceiveAsync();
                var timeoutTask = Task.Delay(timeout);

                // WhenAny yields whichever task finished first; comparing it with receiveTask
                // tells a datagram apart from the delay.
                if (await Task.WhenAny(receiveTask, timeoutTask) == receiveTask)
                {
                    // Awaiting the finished task rethrows its exception if the receive failed, and
                    // the catch below handles it.
                    return await receiveTask;
                }

                mLogger.LogDebug($"ReceiveAsync: {address} - Finished by timeout");
            }
            catch (Exception e)
            {
                mLogger.LogDebug($"ReceiveAsync: {address} - Finished with exception: {e}");
            }

            // Sentinel with a one-byte buffer and a loopback endpoint on DiscoveryPort;
            // ReceiveAllAsync stops on its port.
            return new UdpReceiveResult(new byte[1], new IPEndPoint(IPAddress.Loopback, DiscoveryPort));
        }

        /// <summary>
        /// Asyncronously gets the response of an SNMP request
        /// </summary>
        /// <param name="message"><see cref="ISnmpMessage"/>, ususally a request message like <see cref="GetRequestMessage"/> or <see cref="SetRequestMessage"/>, of which the response is to be received.</param>
        /// <param name="receiver"><see cref="IPAddress"/> of the device the request is sent to.</param>
        /// <param name="port">Port.</param>
        /// <param name="timeout">Timeout milliseconds to override the current time out in [<paramref name="retry"/> times].</param>
        /// <param name="retry">Number of retries [1, 2, ...[.</param>
        /// <returns><see cref="ISnmpMessage"/> which represents the response received from the target.</returns>
        private static async Task<ISnmpMessage> GetAsync(ISnmpMessage message, IPAddress receiver, int port, int timeout, int retry)
        {
            // The endpoint is fixed, but each attempt gets a new socket and a new cancellation
            // source. Because the loop decrements retry before testing it, retry 1 gives one
            // attempt and retry 3 gives three; values below 1 still make one attempt.
            var endpoint = new IPEndPoint(receiver, port);
            do
            {
                try
                {
#pragma warning disable SeUnusedVariable // Variable assigned to but not used
                    // Cancels after timeout milliseconds; it is disposed at the end of each
                    // attempt together with the scope below.
                    using var cancellation = new CancellationTokenSource(TimeSpan.FromMilliseconds(timeout));

                    var socket = endpoint.GetSocket();
                    // The scope is built from this attempt's socket and cancellation source. The
                    // ObjectDisposedException and OperationCanceledException caught below are
                    // treated as a timed-out attempt.
                    using var socketScope = VELRITIX.AccessDevice.DeviceController.Extensions.DisposableExtension.CreateTimeoutScope(socket, cancellation);
                    return await message.GetResponseAsync(endpoint, socket).ConfigureAwait(false);
#pragma warning restore SeUnusedVariable // Variable assigned to but not used
                }
                catch (Lextm.SharpSnmpLib.Messaging.TimeoutException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
                catch (OperationCanceledException)
                {
                    // continue try
                }
                catch (SocketException e)
                {
                    // because of cancellation
                    if ((e.SocketErrorCode != SocketError.OperationAborted) && (e.SocketErrorCode != SocketError.TimedOut))
                    {
                        // Only aborted or timed-out socket errors count as a timeout and lead to
                        // the next attempt; every other socket error leaves GetAsync at once.
                        throw;
                    }
                }
            }
            while (--retry > 0);

            // Reached only after every attempt has ended in one of the timeout-like exceptions
            // above.
            throw new SocketException(10060);
        }
        #endregion
    }
}
