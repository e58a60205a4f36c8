using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.FunctionalityController;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Logger;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Discovery.Enums;
using OBROVIK.Utility.DomainModel.Discovery.Enums;
using OBROVIK.Utility.DomainModel.Exceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using NetGW.DataAccess.Data.Abstract;
using NetGW.Utility.DomainModel.Device;
using NetGW.Utility.DomainModel.Device.Enums;
using NetGW.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Discovery;
using NetGW.Worker.Discovery.Service.Abstract;
using NetGW.Worker.Discovery.Service.Engines;
using NetGW.Worker.Discovery.Service.Engines.Jalrovik;
using NetGW.Worker.Discovery.Service.Exceptions;
using NetGW.Worker.Discovery.Service.Models;
using IDeviceRegistrationDataAccess = NetGW.DataAccess.Data.Abstract.IDeviceRegistrationDataAccess;
using IPollingDataAccess = VELRITIX.DataAccess.Data.Abstract.IPollingDataAccess;
using DiscoveryJobResult = OBROVIK.Utility.DomainModel.Discovery.DiscoveryJobResult;

namespace NetGW.Worker.Discovery.Service
{
    /// <summary>
    /// Holds a fixed, ordered engine list set by the constructor. The engines share no state with
    /// each other except what DiscoverByAddressAsync gathers while iterating them.
    /// </summary>
    public class DiscoveryWorkerService : Abstract.IDiscoveryWorkerService
    {
        #region ############################ Fields and Properties ############################

        /// <summary>
        /// Resolved on first access through the deviceDataAccess property. Field initializers run
        /// before constructor bodies, so the parameterless constructor can already use it when it
        /// builds the SNMP engine.
        /// </summary>
        private readonly Lazy<VELRITIX.DataAccess.Data.Abstract.IDeviceDataAccess> lazyDeviceDataAccess = IoC.Instance().GetLazy<VELRITIX.DataAccess.Data.Abstract.IDeviceDataAccess>();
        private readonly Lazy<NetGW.Worker.Device.Service.Abstract.IDeviceWorkerService> lazyGwDeviceWorkerService = IoC.Instance().GetLazy<NetGW.Worker.Device.Service.Abstract.IDeviceWorkerService>();
        /// <summary>
        /// Unlike the lazy dependencies around it, this one is resolved from the container as soon
        /// as the service is constructed.
        /// </summary>
        private readonly NetGW.DataAccess.Data.Abstract.IDeviceDataAccess gwDeviceDataAccess = IoC.Instance().Get<NetGW.DataAccess.Data.Abstract.IDeviceDataAccess>();
        private readonly Lazy<ILogger<DiscoveryWorkerService>> lazyLog = IoC.Instance().GetLazy<ILogger<DiscoveryWorkerService>>();
        private Lazy<VELRITIX.Worker.Device.Services.IDeviceWorkerService> _lazyDeviceWorkerService = IoC.Instance().GetLazy<VELRITIX.Worker.Device.Services.IDeviceWorkerService>();
        private Lazy<IAuditLogManager> auditLogManager = IoC.Instance().GetLazy<IAuditLogManager>();
        private readonly Lazy<IDeviceControllerFactory> lazyFactory = IoC.Instance().GetLazy<IDeviceControllerFactory>();
        private readonly Lazy<IDeviceRegistrationDataAccess> lazyRegistrationDataAccess = IoC.Instance().GetLazy<IDeviceRegistrationDataAccess>();
        /// <summary>
        /// Engines are tried in array order. The first one that finishes its whole processing
        /// without an exception produces the success result, and later engines are not run.
        /// </summary>
        private readonly IReadOnlyCollection<IJalrovikDiscoveryEngine> _discoveryEngines;

        private VELRITIX.DataAccess.Data.Abstract.IDeviceDataAccess deviceDataAccess => this.lazyDeviceDataAccess.Value;

        private NetGW.Worker.Device.Service.Abstract.IDeviceWorkerService gwWorkerService => this.lazyGwDeviceWorkerService.Value;

        private ILogger<DiscoveryWorkerService> logger => this.lazyLog.Value;

        private VELRITIX.Worker.Device.Services.IDeviceWorkerService _deviceWorkerService => _lazyDeviceWorkerService.Value;

        private IDeviceControllerFactory factory => this.lazyFactory.Value;

        private IDeviceRegistrationDataAccess registrationDataAccess => lazyRegistrationDataAccess.Value;

        #endregion

        #region ########################## .ctors ##########################

        /// <summary>
        /// Default order is SNMP first, then FMA. Passing deviceDataAccess forces the lazy device
        /// data access to resolve during construction.
        /// </summary>
        public DiscoveryWorkerService()
        {
            _discoveryEngines = new IJalrovikDiscoveryEngine[]
                                    {
                                        new SnmpDiscoveryEngine(deviceDataAccess),
                                        new FmaDiscoveryEngine(),
                                    };
        }

        /// <summary>
        /// Limits discovery to the single given engine, so the FMA skip rule and the multi-engine
        /// fallback in DiscoverByAddressAsync reduce to one attempt.
        /// </summary>
        public DiscoveryWorkerService(IJalrovikDiscoveryEngine discoveryEngine)
        {
            _discoveryEngines = new IJalrovikDiscoveryEngine[]
                                    {
                                        discoveryEngine,
                                    };
        }

        #endregion

        /// <summary>
        /// Basic DiscoverByAddress with exceptions
        /// </summary>
        public async Task<(OperationStatusInfo operationStatus, DiscoveryJobResult discoveryJobResult, List<string> discoveredDevicesIds)> DiscoverByAddressAsync(IPAddress ipAddress, DiscoveryDetails discoveryDetails, Func<OperationProgressDetails, Task> operationProgressUpdateCallback = null)
        {
            // These flags survive across engine attempts and only matter when no engine succeeds.
            // SSL is checked before authentication when the final failure result is built, so an
            // SSL error from one engine outranks an authentication error from another.
            var errorAuth = false;
            var errorSSL = false;

            // Arguments are validated before any data access or logging of the discovery start.
            // Each null case throws ArgumentNullException to the caller rather than producing a
            // failure result.
            if (ipAddress == null)
            {
                logger.LogDebug("DiscoverByAddress(): Unable to start discovering for empty IP address");
                throw new ArgumentNullException(nameof(ipAddress));
            }

            if (discoveryDetails == null)
            {
                throw new ArgumentNullException(nameof(discoveryDetails));
            }

            if (discoveryDetails.DeviceConnectionParams == null)
            {
                logger.SecureLogDebug($"DiscoverByAddress(): IP: [{ipAddress:secure}]. Unable to start discovering without specified connection parameters");
                throw new ArgumentNullException(nameof(discoveryDetails.DeviceConnectionParams));
            }

            var discoveredDevicesIds = new List<string>();
            // Read once and passed to every engine call, so all engines see the same snapshot of
            // deleted device IDs.
            var deletedDeviceIds = deviceDataAccess.GetDeletedDeviceIds();
            // Local time, used only for the start and finish log lines and the millisecond
            // durations in them.
            var startDiscoveryTime = DateTime.Now;

            logger.SecureLogDebug($"DiscoverByAddress(): Discovering is started for IP [{ipAddress:secure}] at {startDiscoveryTime.ToString("HH:mm:ss")}");

            // Overwritten by each engine that returns initial data, even if that engine later
            // fails while saving or polling. The failure results at the end therefore carry model,
            // serial and host from the last engine that got that far, or nulls if none did.
            DiscoveryTarget target = null;
            // Starts as "NA" and is replaced only when an engine reports a non-null value. A later
            // engine returning null keeps the earlier value.
            string fmaEngine = "NA";
            // Keyed by engine type name, so each engine has at most one entry, and the last status
            // written for it wins. The dictionary object itself is placed in every result's
            // ResultDetails.
            Dictionary<string, string> engineResult = new Dictionary<string, string>();

            foreach (var discoveryEngine in _discoveryEngines)
            {
                // Skip if it is FMA and discovering range contains no usb device address
                if (!(discoveryEngine is FmaDiscoveryEngine) || discoveryDetails.DiscoverUSBDevice)
                {
                    try
                    {
                        // Any exception from the engine, or from the device processing below,
                        // jumps to the catch clauses. Devices already saved earlier in this
                        // engine's list stay saved and stay in discoveredDevicesIds.
                        var (devices, discTarget, engine) = await discoveryEngine.GetInitialDeviceDataAsync(ipAddress, discoveryDetails.DeviceConnectionParams, deletedDeviceIds);
                        target = discTarget;
                        fmaEngine = engine ?? fmaEngine;

                        // 20 percents should be set if AutoRegistration, 60 percents otherwise
                        await (operationProgressUpdateCallback?.Invoke(new OperationProgressDetails
                        {
                            Progress = (discoveryDetails.AutoRegistration
                                ? OperationProgressState.AfterDiscovering
                                : OperationProgressState.DiscoveringInProgress)
                        }) ?? Task.CompletedTask);

                        // Each device found by this engine is matched against stored data and
                        // either persisted or skipped. A skipped device still lets the engine
                        // count as successful.
                        foreach (var discoveredDeviceInfo in devices)
                        {
                            var device = discoveredDeviceInfo.Device;
                            logger.SecureLogDebug($"DiscoverByAddress(): Device is found with ID = {device.DeviceId:hash} using IP address = {ipAddress:secure}");
                            // The match uses serial number or MAC, not IP, so a known device that
                            // moved to a new address is found here and can keep its stored ID.
                            var existingDevice = gwDeviceDataAccess.GetDeviceBaseInfoLightBySnOrMac(device.SerialNumber, device.MACAddress);

                            if (IsExistingDeviceShouldBeOverwritten(ipAddress, existingDevice, discoveryDetails))
                            {
                                if (existingDevice != null)
                                {
                                    // Important!!! Use the same Device ID as for device that existed before
                                    device.DeviceId = existingDevice.DeviceId;
                                }

                                // If the discovered device provides no brand name, the brand name of the existing device is used.
                                if (string.IsNullOrEmpty(device.BrandName))
                                {
                                    // A device with no brand name and no stored record to copy one
                                    // from aborts this engine. The DiscoveryException is caught
                                    // below and its cleaned message becomes this engine's result,
                                    // after which the next engine is tried.
                                    if (existingDevice == null)
                                    {
                                        logger.SecureLogDebug($"Device skipped {ipAddress:secure} - brandName is empty");
                                        throw new DiscoveryException(SecureLoggerExtension.FormatAsSecureString($"Device skipped {ipAddress:secure} - brandName is empty"));
                                    }
                                    device.BrandName = existingDevice.BrandName;
                                }

                                // The poll helper returns a pair of nulls for failures it does not
                                // rethrow, so this check turns those failures into a
                                // DiscoveryException for the per-engine handling.
                                var (deviceProperties, toners) = await PollDeviceAfterDiscoveringAsync(discoveredDeviceInfo);
                                if (deviceProperties == null || toners == null)
                                    throw new DiscoveryException("Device polling failed");

                                OperationStatusInfo operationStatus;

                                // A failed save returns immediately with the failure status from
                                // the data layer. No further devices or engines are processed, and
                                // the IDs saved so far are still returned.
                                if (deviceDataAccess.InsertOrUpdate(device, out operationStatus) == false)
                                {
                                    engineResult[discoveryEngine.GetType().Name] = "Fail to save device to DB";

                                    logger.SecureLogError($"DiscoverByAddress(): Device ID = {device.DeviceId:hash} (IP = {ipAddress:secure}) not saved to DB: {operationStatus}");

                                    return (operationStatus, new DiscoveryJobResult
                                    {
                                        DeviceIp = ipAddress.ToString(),
                                        JobResult = DiscoveryResultType.Failure,
                                        JobDetails = operationStatus.ToString(),
                                        // These fields will be used to form failed_device object
                                        HostName = device.HostName,
                                        ModelName = device.ModelName,
                                        SerialNumber = device.SerialNumber,
                                        ResultDetails = new Dictionary<string, object>
                                        {
                                            { "FMAEngine", fmaEngine },
                                            { "EngineResult", engineResult },
                                        }
                                    }, discoveredDevicesIds);
                                }

                                // A MachineIp connection is stored as NotRegistered with no proxy
                                // update. Every other connection type goes through the
                                // registration comparison and also updates proxy settings.
                                if (discoveredDeviceInfo.ConnectionType == ConnectionType.MachineIp)
                                {
                                    // Need to preserver RegistrationType in DB, because discovered device is spare unit and doesn't require agent and POET at all (so, provides RegistrationType.None for them)
                                    gwDeviceDataAccess.UpdateDeviceInfo(device.DeviceId, RegistrationType.NotRegistered, discoveredDeviceInfo.ConnectionType);
                                }
                                else
                                {
                                    // The null-conditional yields null when no registration status
                                    // is stored, and NeedUpdateRegType treats null as "must
                                    // update".
                                    var existingRegType = registrationDataAccess.GetDeviceRegistrationStatus(device.DeviceId)?.RegistrationType;
                                    // For example, a stored Capable type with an upcoming
                                    // NotRegistered gives false, so the stored type is kept.
                                    bool needUpdateRegType = NeedUpdateRegType(existingRegType, discoveredDeviceInfo.RegistrationType);
                                    // RegistrationType and ConnectionType can have previous values, because device registrationProcess has been already running
                                    gwDeviceDataAccess.UpdateDeviceInfo(
                                        device.DeviceId,
                                        discoveredDeviceInfo.RegistrationType,
                                        discoveredDeviceInfo.ConnectionType,
                                        discoveredDeviceInfo.IsRegistered,
                                        discoveredDeviceInfo.IsDeviceSupportsMonitorRegistration,
                                        needUpdateRegType);
                                    gwWorkerService.UpdateProxySettings(device.DeviceId, discoveredDeviceInfo.ProxySettings);
                                }

                                // WSD connection and agent version are written for both connection
                                // branches.
                                gwDeviceDataAccess.UpdateWsdConnection(device.DeviceId, discoveredDeviceInfo.WsdConnection);
                                gwDeviceDataAccess.UpdateDeviceDAVersion(device.DeviceId, device.DeviceAgentVersion);
                                // Fetched from the container on every device rather than held in a
                                // field like the other dependencies.
                                var pollingDataAccess = IoC.Instance().Get<IPollingDataAccess>();
                                // Order of writes: general properties, then the consumables
                                // polling counter, then toner levels, all keyed by the possibly
                                // reused device ID.
                                _deviceWorkerService.UpdateGeneralDeviceProperties(device.DeviceId, ipAddress.ToString(), deviceProperties);
                                pollingDataAccess.IncrementPollingConsumables(device.DeviceId);
                                _deviceWorkerService.UpdateTonersGateway(device.DeviceId, toners);

                                discoveredDevicesIds.Add(device.DeviceId);

                                // Stored and discovered addresses are compared as parsed IPAddress
                                // values, so different text forms of the same address do not
                                // produce an audit event. The event records the old and new
                                // address for the "admin" user.
                                if (existingDevice != null && !ipAddress.Equals(IPAddress.Parse(existingDevice.IpAddress)))
                                {
                                    auditLogManager.Value.WriteEvent("admin", AuditEventType.NetworkSettingsChanged, AuditOutcome.Success, new string[] { IPAddress.Parse(existingDevice.IpAddress).ToString(), ipAddress.ToString() });
                                }
                            }
                            else
                            {
                                logger.SecureLogDebug($"DiscoverByAddress(): Existing device shouldn't been overwritten by new one with IP {ipAddress:secure}");
                            }
                        }


                        // Logged once per engine, after all its devices have been processed, just
                        // before the success result is returned.
                        logger.SecureLogDebug($"DiscoverByAddress(): Discovering is finished for IP [{ipAddress:secure}] at {DateTime.Now.ToString("HH:mm:ss")}. Duration = {(int)(DateTime.Now - startDiscoveryTime).TotalMilliseconds} ms. Used discovery engine = {discoveryEngine.GetType().Name}");

                        engineResult[discoveryEngine.GetType().Name] = "Success";

                        // Success is returned whether or not any device was overwritten. DeviceId
                        // comes from the first device in the engine's list, which carries the
                        // stored ID only if it was matched and overwritten.
                        return (OperationStatusInfo.OperationSucceeded, new DiscoveryJobResult
                        {
                            DeviceId = devices[0].Device.DeviceId,
                            DeviceIp = ipAddress.ToString(),
                            JobResult = DiscoveryResultType.Success,
                            ResultDetails = new Dictionary<string, object>
                            {
                                { "FMAEngine", fmaEngine },
                                { "EngineResult", engineResult },
                            },
                        }, discoveredDevicesIds);
                    }
                    catch (System.Data.SqlClient.SqlException ex)
                    {
                        // Database errors are recorded and then rethrown, ending the whole
                        // discovery. No later engine runs, and no status refresh or result object
                        // follows.
                        engineResult[discoveryEngine.GetType().Name] = "Database error. SQL exception occured";
                        throw ex;
                    }
                    catch (NoDeviceConnectionException ex)
                    {
                        // A connection failure on this engine is only logged and recorded, and the
                        // loop continues with the next engine.
                        logger.SecureLogError(ex, $"DiscoverByAddress(): Device with IP = {ipAddress:secure} discovery failed using {discoveryEngine.GetType().Name}.");

                        engineResult[discoveryEngine.GetType().Name] = "SNMP comunication error. Fail to retrieve initial OID";
                    }
                    catch (DeviceDeletedException)
                    {
                        // A deleted device stops discovery at once with DiscoverDeviceIsDeleted.
                        // Remaining engines and the final status refresh are skipped.
                        logger.SecureLogDebug($"DiscoverByAddress(): Discovering is finished for IP [{ipAddress:secure}] at {DateTime.Now.ToString("HH:mm:ss")}. Duration = {(int)(DateTime.Now - startDiscoveryTime).TotalMilliseconds} ms. Device has been deleted.");

                        engineResult[discoveryEngine.GetType().Name] = "Device has been deleted";

                        return (OperationStatusInfo.DiscoverDeviceIsDeleted, new DiscoveryJobResult
                        {
                            DeviceIp = ipAddress.ToString(),
                            JobResult = DiscoveryResultType.Failure,
                            JobDetails = "Device has been deleted"
                        }, discoveredDevicesIds);
                    }
                    catch (DeviceControllerAuthenticationException ex)
                    {
                        // Authentication failures are recorded with the same generic text as other
                        // controller errors. Only the errorAuth flag distinguishes them in the
                        // final result.
                        logger.SecureLogError(ex, $"DiscoverByAddress: {ipAddress:secure}: Discovery type: {discoveryEngine.GetType().Name}: Status: {ex.StatusInfo}, cause: {ex.Cause}");

                        engineResult[discoveryEngine.GetType().Name] = "Unexpected error occured in engine";
                        errorAuth = true; // Device may be connected via HTTP and HTTPS concequently, so the result will conflict, so putting here a flag
                    }
                    catch (DeviceControllerException ex)
                    {
                        logger.SecureLogError(ex, $"DiscoverByAddress: {ipAddress:secure}: Discovery type: {discoveryEngine.GetType().Name}");

                        engineResult[discoveryEngine.GetType().Name] = "Unexpected error occured in engine";
                        // The SSL case is recognised only by an exact "sslError" message. Its
                        // engine entry then replaces the generic text just written.
                        if (ex.Message == "sslError")
                        {
                            errorSSL = true; // Device may be connected via HTTP and HTTPS concequently, so the result will conflict, so putting here a flag
                            engineResult[discoveryEngine.GetType().Name] = "Unexpected SSL error occured in engine";
                        }
                    }
                    catch (DiscoveryException ex)
                    {
                        // The cleaned exception is used for both the log and the stored engine
                        // message, so the text placed in ResultDetails comes from the cleaned
                        // copy.
                        var cleanEx = ex.CleanSecureData();
                        logger.SecureLogError(cleanEx, $"DiscoverByAddress(): Device with IP = {ipAddress:secure} discovery failed using {discoveryEngine.GetType().Name}.");

                        engineResult[discoveryEngine.GetType().Name] = cleanEx.Message;
                    }
                    catch (Exception ex)
                    {
                        // Any other exception, including FormatException from parsing stored IPs
                        // and failures in saving device details, is logged and the next engine is
                        // tried.
                        logger.SecureLogError(ex, $"DiscoverByAddress(): Device with IP = {ipAddress:secure} discovery failed using {discoveryEngine.GetType().Name}.");

                        engineResult[discoveryEngine.GetType().Name] = "Unexpected error occured in engine";
                    }
                }
            }


            // Reached only when no engine returned. The stored device at this IP, if any, gets its
            // live status refreshed; this call never throws.
            await UpdateDeviceStatusIfExitstsAsync(ipAddress.ToString());

            logger.SecureLogDebug($"DiscoverByAddress(): Discovering is finished for IP [{ipAddress:secure}] at {DateTime.Now.ToString("HH:mm:ss")}. Duration = {(int)(DateTime.Now - startDiscoveryTime).TotalMilliseconds} ms. Device is not connected.");

            // Failure results are chosen by priority: SSL error, then authentication failure, then
            // no model name identified, then a generic connection error.
            if (errorSSL)
            {
                return (OperationStatusInfo.DiscoverySslError, new DiscoveryJobResult
                {
                    DeviceIp = ipAddress.ToString(),
                    JobResult = DiscoveryResultType.Failure,
                    JobDetails = "Failed to send data with EnhancedWsdOverSsl",
                    ModelName = target?.ModelName,
                    SerialNumber = target?.SerialNumber,
                    HostName = target?.HostName,
                    ResultDetails = new Dictionary<string, object>
                    {
                        { "FMAEngine", fmaEngine },
                        { "EngineResult", engineResult },
                    },
                }, discoveredDevicesIds);
            }

            if (errorAuth)
            {
                return (OperationStatusInfo.DeviceControllerException, new DiscoveryJobResult
                {
                    DeviceIp = ipAddress.ToString(),
                    JobResult = DiscoveryResultType.Failure,
                    JobDetails = "Authentication failed",
                    ModelName = target?.ModelName,
                    SerialNumber = target?.SerialNumber,
                    HostName = target?.HostName,
                    ResultDetails = new Dictionary<string, object>
                    {
                        { "FMAEngine", fmaEngine },
                        { "EngineResult", engineResult },
                    },
                }, discoveredDevicesIds);
            }

            // An empty or missing model name means no engine identified anything at this address.
            // Target stays null when no engine ever returned initial data, and this result omits
            // model, serial and host.
            if (string.IsNullOrEmpty(target?.ModelName))
            {
                return (OperationStatusInfo.DiscoverNoDevicesFoundInIpRange, new DiscoveryJobResult
                {
                    DeviceIp = ipAddress.ToString(),
                    JobResult = DiscoveryResultType.Failure,
                    JobDetails = "No devices were found",
                    ResultDetails = new Dictionary<string, object>
                    {
                        { "FMAEngine", fmaEngine },
                        { "EngineResult", engineResult },
                    },
                }, discoveredDevicesIds);
            }

            // Some engine identified a model, but none finished processing. Its model, serial and
            // host are reported so the caller can describe the failed device.
            return (OperationStatusInfo.DiscoverDeviceIdRetrieveError, new DiscoveryJobResult
            {
                DeviceIp = ipAddress.ToString(),
                JobResult = DiscoveryResultType.Failure,
                JobDetails = "Connection error",
                ModelName = target?.ModelName,
                SerialNumber = target?.SerialNumber,
                HostName = target?.HostName,
                ResultDetails = new Dictionary<string, object>
                {
                    { "FMAEngine", fmaEngine },
                    { "EngineResult", engineResult },
                },
            }, discoveredDevicesIds);
        }

        /// <summary>
        /// Returns the agent addresses reported by the discoverer. Any exception is logged and
        /// swallowed, so the caller always gets a list, empty when the discoverer could not be
        /// created.
        /// </summary>
        public IEnumerable<IPAddress> DiscoverLocalAgents(DeviceConnectionParams deviceConnectionParams, FmaRangedIpAddress address)
        {
            var localAgents = new List<IPAddress>();

            try
            {
                // The ranged address is passed as its string form with an empty factory context.
                // The connection params determine how the factory's discoverer reaches the agents.
                var agentDiscoverer = factory.GetDiscoverer(
                    DeviceControllerFactoryContext.Empty,
                    deviceConnectionParams,
                    address.ToString()
                );

                localAgents.AddRange(
                    agentDiscoverer.Discover()
                );
            }
            catch (Exception ex)
            {
                logger.SecureLogError(ex, $"{nameof(DiscoverLocalAgents)}: Error occured while obtaining local agent addresses");
            }

            return localAgents;
        }

        /// <summary>
        /// A literal IP string is returned parsed. Any other string is resolved through DNS, and
        /// the first address in resolver order is returned, e.g. "printer01" resolving to several
        /// addresses yields the first one. When resolution fails or finds nothing, null is
        /// returned, because TryParse leaves ip null on failure.
        /// </summary>
        public async Task<IPAddress> EnsureIPAddressAsync(string address)
        {
            IPAddress ip = null;
            if (!IPAddress.TryParse(address, out ip))
            {
                try
                {
                    var addresses = await Dns.GetHostAddressesAsync(address);
                    if (addresses.Length > 0)
                    {
                        return addresses[0];
                    }
                }
                catch(Exception ex)
                {
                    logger.SecureLogError(ex, $"Fail to retrieve IP address by the host");
                }
            }

            return ip;
        }

        /// <summary>
        /// Checks run in order: no stored value means update; equal values mean no update; stored
        /// NotRegistered means update; upcoming NotRegistered means keep the stored value; a
        /// device-agent type on either side means update; Capable on either side means update;
        /// anything else keeps the stored value. For example, a stored device-agent type with an
        /// upcoming NotRegistered returns false, because the NotRegistered check comes first.
        /// </summary>
        private bool NeedUpdateRegType(RegistrationType? current, RegistrationType? upcoming)
        {
            if (!current.HasValue)
                return true;

            if (current != upcoming)
            {
                if (current == RegistrationType.NotRegistered)
                    return true;

                if (upcoming == RegistrationType.NotRegistered)
                    return false;

                if (current.IsDeviceAgent() || upcoming.IsDeviceAgent())
                    return true;

                if (current == RegistrationType.Capable || upcoming == RegistrationType.Capable)
                    return true;
            }

            return false;
        }

        private bool IsExistingDeviceShouldBeOverwritten(IPAddress discoveredDeviceIp, DeviceBaseInfoLight existingDevice, DiscoveryDetails discoveryDetails)
        {
            if (existingDevice == null)
            {
                // No devices with the same properties found
                return true;
            }

            // An unparsable stored address throws FormatException here. The caller's general catch
            // records it as an engine error.
            var existingDeviceIpAddress = IPAddress.Parse(existingDevice.IpAddress);

            if (existingDeviceIpAddress.Equals(discoveredDeviceIp))
            {
                // It's the same device
                return true;
            }

            // If the stored address is not part of this request, it cannot be rediscovered by this
            // run, so the new address is allowed to replace it.
            if (IsDeviceIpSpecifiedForDiscovering(existingDeviceIpAddress, discoveryDetails) == false)
            {
                // It's the same device - but it's ip was changed
                // or device with the same sn/mac has been unregistered from cloud and now has another IP
                return true;
            }

            // Reached only when the stored address is in the request and differs from the
            // discovered one. Same family means overwrite, so the two checks below apply only to
            // mixed IPv4/IPv6 pairs.
            if (discoveredDeviceIp.AddressFamily == existingDeviceIpAddress.AddressFamily)
            {
                // Same address family - let's rewrite
                // Anyway: this means that device was not found by another engine (because of some problem) or device changed own ip
                return true;
            }

            if (discoveredDeviceIp.AddressFamily == AddressFamily.InterNetwork && existingDeviceIpAddress.AddressFamily == AddressFamily.InterNetworkV6)
            {
                // Device now has IPv4 address, but had IPv6 - it's the newest type of IpV4 - should be rewritten
                return true;
            }

            if (discoveredDeviceIp.AddressFamily == AddressFamily.InterNetworkV6 && existingDeviceIpAddress.AddressFamily == AddressFamily.InterNetwork)
            {
                // Discovered device has newest ipv6 - existing device should be not overwritten
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lists are matched by exact string comparison against IPAddress.ToString(), so an entry
        /// written in a different text form of the same address does not match. Ranges are checked
        /// last and are inclusive at both ends.
        /// </summary>
        private bool IsDeviceIpSpecifiedForDiscovering(IPAddress deviceIp, DiscoveryDetails discoveryDetails)
        {
            if (discoveryDetails.ByAddresses != null && discoveryDetails.ByAddresses.Addresses.Contains(deviceIp.ToString()))
            {
                return true;
            }

            if (discoveryDetails.ByImportingAddresses != null && discoveryDetails.ByImportingAddresses.Addresses.Contains(deviceIp.ToString()))
            {
                // With importing FMA Addresses FILE - devices from file to be imported only 
                return true;
            }

            // An empty range list skips the loop and falls through to false.
            if (discoveryDetails.ByRangesAddresses != null && discoveryDetails.ByRangesAddresses.RangesAddresses.Count() > 0)
            {
                foreach (var range in discoveryDetails.ByRangesAddresses.RangesAddresses)
                {
                    // Both range bounds are parsed on every check, and an unparsable bound throws
                    // FormatException. Ordering comes from DiscoveryHelper.Compare, with sign
                    // tests for at-or-after start and at-or-before end.
                    if (DiscoveryHelper.Compare(deviceIp, IPAddress.Parse(range.StartIp)) >= 0 && DiscoveryHelper.Compare(deviceIp, IPAddress.Parse(range.EndIp)) <= 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Builds adaptor params from the discovered device, reuses or creates a controller, then
        /// extracts general properties followed by toners. Toners need the Capability read from the
        /// properties, so the order cannot be swapped. Inner failures are logged and rethrown to
        /// the outer catch, which logs again and returns a pair of nulls unless the database helper
        /// throws.
        /// </summary>
        private async Task<(GeneralDeviceExtractionProperties deviceProperties, TonersGateway toners)> PollDeviceAfterDiscoveringAsync(DiscoveredDeviceInfo discoveredDeviceInfo)
        {
            var device = discoveredDeviceInfo.Device;
            try
            {
                var connParams = new DeviceAdaptorParams(device.ConnParams)
                {
                    BaseModelName = device.BaseModelName,
                    BrandName = device.BrandName,
                    IpAddress = device.IpAddress,
                    ModelName = device.ModelName,
                    SerialNumber = device.SerialNumber,
                    IsLocalDeviceAgent = device.IsConnectedViaLocalDeviceAgent,
                    IsIB5xInstalled = discoveredDeviceInfo.IsIB5xInstalled,
                    MacAddress = device.MACAddress
                };

                if (device.Firmware != null && device.Firmware.SystemFirmware != null)
                {
                    // Keeps the text after the first dot, e.g. "A.12.3" becomes "12.3". With no
                    // dot, IndexOf gives -1, so the whole string is kept.
                    connParams.SystemFirmwareVersion = device.Firmware.SystemFirmware.Substring(device.Firmware.SystemFirmware.IndexOf('.') + 1);
                }

                var controller = discoveredDeviceInfo.Controller;

                // A controller supplied by the engine is reused. Otherwise a new one is built from
                // the adaptor params assembled above.
                if (controller == null)
                {
                    controller = global::VELRITIX.AccessDevice.DeviceController.DeviceController.GetController(connParams);
                }
                else
                {
                    // The cast to the concrete controller type is used only to read adaptor params
                    // for the debug log line below.
                    var adaptorParams = ((global::VELRITIX.AccessDevice.DeviceController.DeviceController)controller).AdaptorParams;
                    logger.SecureLogDebug($"PollDeviceAfterDiscovering: {device.IpAddress:secure}|{device.ModelName}: IsIB5xInstalled: {adaptorParams.AdaptorSoapParams.IsIB5xInstalled}, SerialNumber: {adaptorParams.AdaptorSoapParams.SerialNumber:hash}, VersionSystem: {adaptorParams.AdaptorSoapParams.VersionSystem}");
                }


                GeneralDeviceExtractionProperties deviceProperties;
                try
                {
                    // A FunctionalityController is created only for the brand
                    // DiscoveryHelper.IsJalrovik accepts and only when the device is not reached
                    // through a local agent.
                    var functionalityController = DiscoveryHelper.IsJalrovik(connParams.BrandName) && !connParams.IsLocalDeviceAgent
                        ? new FunctionalityController(connParams, discoveredDeviceInfo.IsWsdlSupported)
                        : null;


                    // The functionality controller may be null here, per the rule just above, and
                    // is passed through to the extractor as is.
                    var propertiesExtractor = new global::VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.GeneralPropertiesExtractor(controller, functionalityController, device.IpAddress, connParams);

                    deviceProperties = await propertiesExtractor.ExtractPropertiesAsync(allowPolling: true);

                    // Both a null result and a null Capability are treated as failures, because
                    // the toners step dereferences Capability.IsColor.
                    if (deviceProperties == null)
                    {
                        throw new Exception("Unable to obtain general device properties for device");
                    }
                    else if (deviceProperties.Capability == null)
                    {
                        throw new Exception("Unable to obtain capabilities for device");
                    }
                }
                catch (Exception ex)
                {
                    logger.SecureLogError(ex, $"PollDeviceAfterDiscovering(): Exception occurred during obtaining general device properties for device {device.DeviceId:hash} '{device.ModelName}' [{device.IpAddress:secure}]");
                    throw;
                }

                TonersGateway toners;
                try
                {
                    // The color flag from the extracted capability is passed to the toners
                    // extractor.
                    var tonersExtractor = new global::VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.TonersGatewayExtractor(controller, device.IpAddress, deviceProperties.Capability.IsColor);

                    // The call goes through the ParallelPropertiesExtractor<TonersGateway> base
                    // type with polling allowed, as for the general properties.
                    toners = await ((global::VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract.ParallelPropertiesExtractor<TonersGateway>)tonersExtractor).ExtractPropertiesAsync(allowPolling: true);

                    if (toners == null)
                    {
                        throw new Exception("Unable to obtain toners level for device");
                    }
                }
                catch (Exception ex)
                {
                    logger.SecureLogError(ex, $"PollDeviceAfterDiscovering(): Exception occurred during obtaining device toners for device {device.DeviceId:hash} '{device.ModelName}' [{device.IpAddress:secure}]");
                    throw;
                }

                return (deviceProperties, toners);
            }
            catch (Exception ex)
            {
                logger.SecureLogError(ex, $"PollDeviceAfterDiscovering(): Discovered device polling failed for device {device.DeviceId:hash} '{device.ModelName}' [{device.IpAddress:secure}]");

                // Lets the helper decide whether the exception is database-related and must
                // propagate. Otherwise execution falls through to the null pair below.
                ExceptionsHelper.ThrowIfDatabaseNotAvaileble(ex);
            }

            // Reached only after a swallowed failure. DiscoverByAddressAsync turns this pair into
            // a DiscoveryException.
            return (null, null);
        }

        /// <summary>
        /// Looks up a stored device by IP and, if one exists, writes its live status. Exceptions
        /// are logged and swallowed, so a failed refresh never changes the discovery result.
        /// </summary>
        private async Task UpdateDeviceStatusIfExitstsAsync(string deviceIpAddress)
        {
            try
            {
                var deviceAdaptorParams = deviceDataAccess.GetDeviceAdaptorParamsByDeviceIp(deviceIpAddress);
                if (deviceAdaptorParams != null)
                {
                    logger.LogDebug($"UpdateDeviceStatusIfExitsts: {LogProtector.Hash(deviceIpAddress)}|{LogProtector.Hash(deviceAdaptorParams.SerialNumber)}|{deviceAdaptorParams.ModelName}: Get Device Status for old device...");
                    var controller = global::VELRITIX.AccessDevice.DeviceController.DeviceController.GetController(deviceAdaptorParams);
                    var deviceStatus = await controller.GetDeviceStatusAsync();

                    logger.LogDebug($"UpdateDeviceStatusIfExitsts: {LogProtector.Hash(deviceIpAddress)}|{LogProtector.Hash(deviceAdaptorParams.SerialNumber)}|{deviceAdaptorParams.ModelName}: Result: {deviceStatus.ToString()}");
                    // The identity check runs only when the device answered. A responding device
                    // that fails the check is taken to be a different machine now using this IP.
                    if (deviceStatus != DeviceStatus.NotConnected && await DeviceIdentifier.IsSameDeviceAsync(deviceAdaptorParams, controller) == false)
                    {
                        logger.LogDebug($"UpdateDeviceStatusIfExitsts: {LogProtector.Hash(deviceIpAddress)}|{LogProtector.Hash(deviceAdaptorParams.SerialNumber)}|{deviceAdaptorParams.ModelName}: Device has been changed. Set it's status as NotConnected");

                        deviceStatus = DeviceStatus.NotConnected; // Device ip was assigned to another device
                    }

                    // The status is written by IP address, including NotConnected when the device
                    // did not answer or failed the identity check.
                    deviceDataAccess.UpdateStatusByIpAddress(deviceIpAddress, deviceStatus);
                }
            }
            catch (Exception ex)
            {
                logger.SecureLogError(ex, $"UpdateDeviceStatusIfExitsts: {LogProtector.Hash(deviceIpAddress)}: Exception occurred"); 
            }
        }
    }
}
