/*
 * Listens for SNMP traps and informs on UDP port 162 and, for each v1 or v2 trap, asks the device
 * service to re-poll the sending device by IP. StartServer builds a new SnmpEngine through
 * CreateEngine, whose handlers all feed the HandleMessageReceived overloads; StopServer stops and
 * disposes it. Start and stop share lockObject and the IsRunning flag, so concurrent calls from
 * the controller and AutoStart never build two engines at once. Dependencies are resolved lazily
 * from the global IoC container, so constructing the service touches no container.
 */
using System;
using System.Collections.Generic;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Lextm.SharpSnmpLib.Security;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using VELRITIX.Service.SnmpTrap.Service.Abstract;
using VELRITIX.Service.SystemConfiguration.Services.Abstract;
using VELRITIX.Utility.DomainModel.SnmpTrap;
using Lextm.SharpSnmpLib.Pipeline;

namespace VELRITIX.Service.SnmpTrap.Service
{
    public class SnmpTrapService : ISnmpTrapService
    {
        private readonly object lockObject = new object();

        private readonly Lazy<ILogger<SnmpTrapService>> logger = new Lazy<ILogger<SnmpTrapService>>(() => IoC.Instance().Get<ILogger<SnmpTrapService>>());

        private readonly Lazy<ISystemConfigurationService> systemConfigurationService =
            new Lazy<ISystemConfigurationService>(() => IoC.Instance().Get<ISystemConfigurationService>());

        private Lazy<IRegistryClient> registryClient =
            new Lazy<IRegistryClient>(() => IoC.Instance().Get<IRegistryClient>());

        public SnmpEngine Engine { get; set; }
        /// <summary>
        /// Set only inside the lock in StartServer and StopServer; GetStatus reads it without
        /// locking.
        /// </summary>
        public bool IsRunning { get; set; }

        public TrapStatus GetStatus()
        {
            if (IsRunning)
            {
                return TrapStatus.Run;
            }

            return TrapStatus.Stop;
        }

        public void AutoStart()
        {
            var snmpTrapSettings = systemConfigurationService.Value.GetSnmpTrapSettings();
            // Null settings, or an AutoStart flag that is false or null, leave the listener
            // stopped.
            if (snmpTrapSettings?.AutoStart == true)
            {
                logger.Value.LogDebug("SNMP trap auto start required");

                // Passing the settings already read avoids a second configuration lookup inside
                // StartServer.
                StartServer(snmpTrapSettings);
            }
        }

        public bool StartServer(SnmpTrapSettings trapSettings = null)
        {
            logger.Value.LogDebug("Start SNMP trap requested");
            lock (lockObject)
            {
                // When already running, true is returned without touching the engine, so repeated
                // start calls have no effect.
                if (IsRunning == false)
                {
                    try
                    {
                        // An engine left over from a failed start or an earlier stop is disposed
                        // before a new one replaces it.
                        Engine?.Dispose();
                        var settings = trapSettings ?? systemConfigurationService.Value.GetSnmpTrapSettings();
                        // A missing settings object passes a null community on to CreateEngine.
                        CreateEngine(settings?.Comunity);
                        Engine.Start();
                        // Set only after Start succeeds, so any exception leaves the flag false
                        // and the next call tries again.
                        IsRunning = true;
                        logger.Value.LogDebug("SNMP trap started");
                        return true;
                    }
                    catch (Exception ex)
                    {
                        logger.Value.LogError(ex, "Fail to start trap");
                        return false;
                    }
                }

                return true;
            }
        }

        public bool StopServer()
        {
            logger.Value.LogDebug("Stop SNMP trap requested");
            lock (lockObject)
            {
                // When already stopped, nothing happens and true is returned; if Stop or Dispose
                // throws, IsRunning stays true and false is returned.
                if (IsRunning)
                {
                    try
                    {
                        Engine?.Stop();
                        Engine?.Dispose();
                        IsRunning = false;
                        logger.Value.LogDebug("SNMP trap stopped");
                        return true;
                    }
                    catch (Exception ex)
                    {
                        logger.Value.LogError(ex, "Fail to stop trap");
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Builds a fresh engine on every start: a v3 user registry, one handler per message kind,
        /// membership providers for the given community, and IPv4 and IPv6 bindings.
        /// </summary>
        private void CreateEngine(string comunity)
        {
            var users = new UserRegistry();
            users.Add(new OctetString("neither"), DefaultPrivacyProvider.DefaultPair);
            users.Add(new OctetString("authen"), new DefaultPrivacyProvider(new MD5AuthenticationProvider(new OctetString("authentication"))));
            users.Add(new OctetString("privacy"), new DESPrivacyProvider(new OctetString("privacyphrase"), new MD5AuthenticationProvider(new OctetString("authentication"))));

            // The AES user entries are registered only where the runtime supports AES.
            if (AESPrivacyProviderBase.IsSupported)
            {
                users.Add(new OctetString("aes"), new AESPrivacyProvider(new OctetString("privacyphrase"), new MD5AuthenticationProvider(new OctetString("authentication"))));
                users.Add(new OctetString("aes192"), new AES192PrivacyProvider(new OctetString("privacyphrase"), new MD5AuthenticationProvider(new OctetString("authentication"))));
                users.Add(new OctetString("aes256"), new AES256PrivacyProvider(new OctetString("privacyphrase"), new MD5AuthenticationProvider(new OctetString("authentication"))));
            }

            // Each handler raises its own event type and is wired to the matching
            // HandleMessageReceived overload; each mapping pairs a version list and a command name
            // with a handler, keeping v1 traps apart from v2/v3 traps and informs.
            var handler1 = new TrapV1MessageHandler();
            handler1.MessageReceived += HandleMessageReceived;
            var mapping1 = new HandlerMapping("v1", "TRAPV1", handler1);
            var handler2 = new TrapV2MessageHandler();
            handler2.MessageReceived += HandleMessageReceived;
            var mapping2 = new HandlerMapping("v2,v3", "TRAPV2", handler2);
            var handler3 = new InformRequestMessageHandler();
            handler3.MessageReceived += HandleMessageReceived;
            var mapping3 = new HandlerMapping("v2,v3", "INFORM", handler3);
            var store = new ObjectStore();

            // The same community string is passed as both community arguments for v1 and v2c, and
            // the composed provider combines all three version providers so one application
            // factory serves every version.
            var provider1 = new Version1MembershipProvider(new OctetString(comunity), new OctetString(comunity));
            var provider2 = new Version2MembershipProvider(new OctetString(comunity), new OctetString(comunity));
            var provider3 = new Version3MembershipProvider();
            var provider4 = new ComposedMembershipProvider(new IMembershipProvider[]
            {
                provider1,
                provider2,
                provider3
            });

            var factory = new MessageHandlerFactory(new[]
            {
                mapping1,
                mapping2,
                mapping3
            });
            var factory2 = new SnmpApplicationFactory(store, provider4, factory);
            Engine = new SnmpEngine(factory2, new Listener
            {
                Users = users
            }, new EngineGroup());

            // Port 162 is the standard SNMP trap port; binding both Any addresses accepts traps on
            // every IPv4 and IPv6 interface.
            Engine.Listener.AddBinding(new System.Net.IPEndPoint(System.Net.IPAddress.Any, 162));
            Engine.Listener.AddBinding(new System.Net.IPEndPoint(System.Net.IPAddress.IPv6Any, 162));
        }

        /// <summary>
        /// Informs are only logged and, unlike traps, trigger no device refresh.
        /// </summary>
        private void HandleMessageReceived(object sender, InformRequestMessageReceivedEventArgs e)
        {
            logger.Value.LogDebug("INFORM version {0}: {1}", e.InformRequestMessage.Version, e.InformRequestMessage);
            logger.Value.LogDebug(string.Join("," + Environment.NewLine, e.InformRequestMessage.Variables()));
        }

        private void HandleMessageReceived(object sender, TrapV2MessageReceivedEventArgs e)
        {
            logger.Value.LogDebug("TRAP version {0}: {1}", e.TrapV2Message.Version, e.TrapV2Message);
            logger.Value.LogDebug(string.Join("," + Environment.NewLine, e.TrapV2Message.Variables()));
            // For v2 traps the device is identified by the UDP sender address.
            RefreshDevice(e.Sender.Address.ToString());
        }

        private void HandleMessageReceived(object sender, TrapV1MessageReceivedEventArgs e)
        {
            logger.Value.LogDebug("TRAP version {0}; {1}", e.TrapV1Message.Version, e.TrapV1Message);
            logger.Value.LogDebug(string.Join("," + Environment.NewLine, e.TrapV1Message.Variables()));
            // For v1 traps the agent address carried in the PDU is used instead of the packet
            // sender.
            RefreshDevice(e.TrapV1Message.AgentAddress.ToString());
        }

        /// <summary>
        /// Asks the device service to re-poll functionality, alerts, counters and toner counters
        /// for one IP. It blocks on the registry lookup and the POST, and any failure along the way
        /// is logged and swallowed, so the trap handler never throws.
        /// </summary>
        private void RefreshDevice(string ipAddress)
        {
            try
            {
                var uri = DeviceRoutes.DeviceRouteHelper(
                    registryClient.Value.GetService(ServiceName.DeviceService).Result.ServiceEndpoint.ToString(),
                    "devices/refresh", null);
                var request = new RefreshDeviceRequest
                    {Categories = new List<OperationType> {OperationType.GetFunctionalityPolling, OperationType.AlertsPollingForced, OperationType.CountersPollingForced, OperationType.TonerCountersPollingForced}, TargetIds = new List<string> {ipAddress}, TargetType = TargetType.Ip};
                using var response = PostHelper.PostRequest(uri, request).Result;
                // The status code and body are logged for tracing; a non-success status is not
                // treated as an error.
                logger.Value.LogDebug("RefreshDevice({0}): {1} {2}", ipAddress, (int)response.StatusCode, response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception ex)
            {
                logger.Value.LogError(ex, "RefreshDevice({0}) failed", ipAddress);
            }
        }
    }
}
