/*
 * Runs one discovery operation for a device target. It validates the request and picks the
 * discovery settings that list this target from the JSON parameters. It then decrypts the
 * connection passwords and discovers either the single target address or every local agent found
 * in an IP range. Each address goes through ExecuteDiscoveryByAddressAsync, which resolves the
 * address, calls the discovery service and turns exceptions into failed results. If discovery
 * succeeds and yields asset numbers, each number is passed to the device registration service, and
 * its outcome is appended as a sub-operation. Each return path of ExecuteRequestedOperationAsync
 * reports FINISHED through the progress callback first, and results are built by
 * CreateDiscoveryOperationExecutionResult.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Common.Security.Logger;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using NetGW.Utility.DomainModel.DeviceRegistration;
using NetGW.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Discovery;
using NetGW.Worker.Discovery.Service;
using NetGW.Worker.Discovery.Service.Abstract;
using NetGW.Worker.DeviceRegistration.Services;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using DiscoveryJobResult = OBROVIK.Utility.DomainModel.Discovery.DiscoveryJobResult;

namespace NetGW.Worker.Discovery.Controllers
{
    /// <summary>
    /// T is the concrete derived controller type, which the base class and ILogger&lt;T&gt; are
    /// parameterised with.
    /// </summary>
    public class DiscoveryWorkerController<T> : WorkerDependendController<T>
        where T : DiscoveryWorkerController<T>
    {
        private readonly IDiscoveryWorkerService service;

        /// <summary>
        /// The registration service is resolved from the container only on first access, which
        /// happens only after a successful discovery with asset numbers.
        /// </summary>
        private IDeviceRegistrationWorkerService _deviceRegistrationService => _lazyDeviceRegistrationService.Value;
        private IEncryption encryptor = EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
        /// If the container yields null, registration is skipped with a warning instead of failing
        /// the operation.
        /// </summary>
        private Lazy<IDeviceRegistrationWorkerService> _lazyDeviceRegistrationService = IoC.Instance().GetLazy<IDeviceRegistrationWorkerService>();

        /// <summary>
        /// With this constructor the controller builds its own DiscoveryWorkerService rather than
        /// receiving one.
        /// </summary>
        public DiscoveryWorkerController(IRequestContainer requestContainer, ILogger<T> logger)
            : base(requestContainer, logger)
        {
            service = new DiscoveryWorkerService();
        }

        /// <summary>
        /// Lets the caller supply the discovery service that every address discovery and local
        /// agent search goes through.
        /// </summary>
        public DiscoveryWorkerController(IDiscoveryWorkerService discoveryWorkerService, IRequestContainer requestContainer, ILogger<T> logger)
            : base(requestContainer, logger)
        {
            service = discoveryWorkerService;
        }

        /// <summary>
        /// Validation failures return InvalidRequest, an unknown operation type returns
        /// ProcessingFailure, and a malformed Parameters string makes the JSON deserializer throw
        /// out of this method.
        /// </summary>
        protected async override Task<OperationExecutionResult> ExecuteRequestedOperationAsync(OperationDetails operationDetails, OperationProgressUpdateAsyncCallback operationProgressUpdateCallback)
        {
            // NONE is reported before any validation, so callers see progress even for requests
            // that are rejected immediately.
            await operationProgressUpdateCallback(new OperationProgressDetails
            {
                Progress = OperationProgressState.NONE
            });
            // Only device targets are accepted; any other target type is rejected before Target is
            // examined.
            if (operationDetails.TargetType != OperationTargetType.Device)
            {
                logger.LogWarning($"ExecuteRequestedOperation(): Unexpected target type: {operationDetails.TargetType}");
                await operationProgressUpdateCallback(new OperationProgressDetails
                {
                    Progress = OperationProgressState.FINISHED
                });
                return CreateDiscoveryOperationExecutionResult(OperationStatusInfo.InvalidRequest, new DiscoveryJobResult
                {
                    JobResult = OBROVIK.Utility.DomainModel.Discovery.Enums.DiscoveryResultType.FAILED,
                    JobDetails = "Invalid Device Discovery operation target type"
                });
            }

            if (string.IsNullOrEmpty(operationDetails.Target))
            {
                logger.LogWarning("ExecuteRequestedOperation(): Target address for discovering is empty");
                await operationProgressUpdateCallback(new OperationProgressDetails
                {
                    Progress = OperationProgressState.FINISHED
                });
                return CreateDiscoveryOperationExecutionResult(OperationStatusInfo.InvalidRequest, new DiscoveryJobResult
                {
                    JobResult = OBROVIK.Utility.DomainModel.Discovery.Enums.DiscoveryResultType.FAILED,
                    JobDetails = "Invalid parameters: Target"
                });
            }

            await operationProgressUpdateCallback(new OperationProgressDetails
            {
                Progress = OperationProgressState.PROCESSING
            });
            // Logged only after both checks pass, so rejected requests never produce a "Started"
            // entry.
            logger.SecureLogDebug($"ExecuteRequestedOperation(): Started. Operation: [{operationDetails.OperationType}]; Target: {operationDetails.Target:secure}");

            switch (operationDetails.OperationType)
            {
                case OperationType.Discovery:
                    {
                        // A null result, for example from a JSON null, is treated as missing
                        // discovery details.
                        var discoveryTaskRequest = JsonConvert.DeserializeObject<DiscoveryTaskRequest>(operationDetails.Parameters);
                        if (discoveryTaskRequest == null)
                        {
                            logger.SecureLogWarning($"ExecuteRequestedOperation(): Failed. Unable to obtain discoveryDetailsDictionary. Target: {operationDetails.Target:secure}");
                            await operationProgressUpdateCallback(new OperationProgressDetails
                            {
                                Progress = OperationProgressState.FINISHED
                            });
                            return CreateDiscoveryOperationExecutionResult(OperationStatusInfo.InvalidRequest, new DiscoveryJobResult
                            {
                                JobResult = OBROVIK.Utility.DomainModel.Discovery.Enums.DiscoveryResultType.FAILED,
                                JobDetails = "Invalid parameters: DiscoveryDetails"
                            });
                        }

                        var discoveryDetailsAndTarget = discoveryTaskRequest.DiscoveryDetailsToTargets
                           .FirstOrDefault(entry => entry.Value.Contains(operationDetails.Target));

                        // When nothing matches, FirstOrDefault yields a default pair whose Key is
                        // null, which the next check catches.
                        var discoveryDetails = discoveryDetailsAndTarget.Key;
                        if (discoveryDetails == null)
                        {
                            logger.SecureLogWarning($"ExecuteRequestedOperation(): Failed. Unable to obtain DiscoveryDetails. Target: {operationDetails.Target:secure}");
                            await operationProgressUpdateCallback(new OperationProgressDetails
                            {
                                Progress = OperationProgressState.FINISHED
                            });
                            return CreateDiscoveryOperationExecutionResult(OperationStatusInfo.InvalidRequest, new DiscoveryJobResult
                            {
                                JobResult = OBROVIK.Utility.DomainModel.Discovery.Enums.DiscoveryResultType.FAILED,
                                JobDetails = "Invalid parameters: DiscoveryDetails"
                            });
                        }

                        // Connection parameters are required because the passwords in them are
                        // decrypted next and passed to every discovery call.
                        if (discoveryDetails.DeviceConnectionParams == null)
                        {
                            logger.SecureLogWarning($"ExecuteRequestedOperation(): Failed. Device connection parameters are empty. Target: {operationDetails.Target:secure}");
                            await operationProgressUpdateCallback(new OperationProgressDetails
                            {
                                Progress = OperationProgressState.FINISHED
                            });
                            return CreateDiscoveryOperationExecutionResult(OperationStatusInfo.InvalidRequest, new DiscoveryJobResult
                            {
                                JobResult = OBROVIK.Utility.DomainModel.Discovery.Enums.DiscoveryResultType.FAILED,
                                JobDetails = "Invalid parameters: DiscoveryDetails"
                            });
                        }

                        // Without auto-registration PROCESSING is reported again here; with it,
                        // progress switches to PROCESSING_SETTING_SWITCHING only after discovery
                        // finishes.
                        if (!discoveryDetails.AutoRegistration)
                            await operationProgressUpdateCallback(new OperationProgressDetails
                            {
                                Progress = OperationProgressState.PROCESSING
                            });

                        // Restore encrypted password
                        DecryptPasswords(discoveryDetails.DeviceConnectionParams);

                        // This holds the last result that was assigned. In the agent branch a
                        // failed address does not overwrite an earlier successful result.
                        OperationExecutionResult discoveryOperationResult = null;

                        // Collects asset numbers from every discovered address, so one
                        // registration pass can cover devices found at several agents.
                        var discoveredDevicesIds = new List<string>();
                        // Check if discover network for agent
                        if (discoveryDetails.DiscoverUSBDevice && discoveryDetails.ByLocalNetwork != null 
                            && FmaRangedIpAddress.TryParse(operationDetails.Target, out FmaRangedIpAddress ipRange))
                        {
                            // This branch runs only when DiscoverUSBDevice is set, ByLocalNetwork
                            // is non-null and Target parses as an FmaRangedIpAddress; otherwise
                            // Target is treated as one address or host name.
                            logger.SecureLogInformation($"ExecuteRequestedOperation: DiscoverLocalAgents... Target: {operationDetails.Target:secure}");
                            // The service scans the range for local agents, and each agent address
                            // found is then discovered on its own.
                            var localIPs = service.DiscoverLocalAgents(discoveryDetails.DeviceConnectionParams, ipRange);
                            // An empty scan ends the operation with DeviceUnreachable, before any
                            // per-address discovery runs.
                            if (localIPs.Count() == 0)
                            {
                                logger.SecureLogDebug($"ExecuteRequestedOperation: No local agents found. Target: {operationDetails.Target:secure}");
                                await operationProgressUpdateCallback(new OperationProgressDetails
                                {
                                    Progress = OperationProgressState.FINISHED
                                });
                                return CreateDiscoveryOperationExecutionResult(OperationStatusInfo.DeviceUnreachable, new DiscoveryJobResult
                                {
                                    JobResult = OBROVIK.Utility.DomainModel.Discovery.Enums.DiscoveryResultType.FAILED,
                                    JobDetails = "No installed local agents found in local network"
                                });
                            }
                            // Addresses are discovered one after another, and each discovery is
                            // awaited before the next starts.
                            foreach (var localAddress in localIPs)
                            {
                                IList<string> assetNumbers = null;
                                OperationExecutionResult addressResult = null;

                                (addressResult, assetNumbers) 
                                    = await ExecuteDiscoveryByAddressAsync(localAddress.ToString(), discoveryDetails, operationProgressUpdateCallback);

                                // Example: Success, Failed, Success keeps the first Success,
                                // ignores the failure and then takes the last Success; Failed,
                                // Failed ends with the second failure.
                                if (discoveryOperationResult == null
                                    || discoveryOperationResult.Status != OperationExecutionStatus.Success
                                    || addressResult.Status == OperationExecutionStatus.Success)
                                    discoveryOperationResult = addressResult;

                                // Failure paths return a null asset list, so only successful
                                // addresses add numbers.
                                if (assetNumbers != null)
                                    discoveredDevicesIds.AddRange(assetNumbers);
                            }
                        }
                        else
                        {
                            // A single target address uses its own result as the final result,
                            // whether or not it succeeded.
                            IList<string> assetNumbers = null;

                            (discoveryOperationResult, assetNumbers) 
                                = await ExecuteDiscoveryByAddressAsync(operationDetails.Target, discoveryDetails, operationProgressUpdateCallback);

                            if (assetNumbers != null)
                                discoveredDevicesIds.AddRange(assetNumbers);
                        }
                        if (discoveryDetails.AutoRegistration)
                            await operationProgressUpdateCallback(new OperationProgressDetails
                            {
                                Progress = OperationProgressState.PROCESSING_SETTING_SWITCHING
                            });

                        // Registration runs only when a discovery succeeded and at least
                        // one asset number was collected across all addresses.
                        if (discoveryOperationResult.Status == OperationExecutionStatus.Success
                            && discoveredDevicesIds != null && discoveredDevicesIds.Count > 0)
                        {
                            // Registration is attempted only when the container actually supplied
                            // a service.
                            if (_deviceRegistrationService != null)
                            {
                                // Each asset number is registered in turn, and the code waits
                                // synchronously on every task through Result.
                                foreach (var discoveredDeviceId in discoveredDevicesIds)
                                {
                                    DeviceRegistrationOperationResult registerResult
                                        = _deviceRegistrationService.RegisterDeviceAfterDiscovery(discoveredDeviceId,
                                        discoveryTaskRequest.DiscoveryType, discoveryDetails.AutoRegistration).Result;

                                    if (registerResult != null)
                                    {
                                        // Each registration appends a sub-operation, so two
                                        // devices give three entries: the discovery entry and two
                                        // registration entries.
                                        discoveryOperationResult.OperationOutputResult.SubOperation
                                            = discoveryOperationResult.OperationOutputResult.SubOperation
                                            .Concat(new[] { registerResult.ToSubOperationResult() });

                                        // Status is overwritten for each device, so Success then
                                        // Failed ends as Failed; StatusInfo keeps the discovery
                                        // value that is logged below.
                                        discoveryOperationResult.Status = registerResult.OperationStatus == OperationStatusInfo.Success
                                          ? OperationExecutionStatus.Success : OperationExecutionStatus.Failed;

                                        logger.SecureLogDebug($"ExecuteRequestedOperation(): Registration result for device '{operationDetails.Target:secure}': {registerResult.OperationStatus}");
                                    }
                                }
                            }
                            else
                            {
                                logger.LogWarning("ExecuteRequestedOperation(): Registration feature is not supported");
                            }
                        }
                        logger.SecureLogDebug($"ExecuteRequestedOperation(): Discovery result for device '{operationDetails.Target:secure}': {discoveryOperationResult.StatusInfo}");
                        await operationProgressUpdateCallback(new OperationProgressDetails
                        {
                            Progress = OperationProgressState.FINISHED
                        });
                        return discoveryOperationResult;
                    }
                // Discovery is the only handled operation type; any other type ends the operation
                // as a processing failure.
                default:
                    logger.LogWarning(
                        $"ExecuteRequestedOperation(): Failed. Unexpected discovery operation type: {operationDetails.OperationType}. Target: {operationDetails.Target}");
                    await operationProgressUpdateCallback(new OperationProgressDetails
                    {
                        Progress = OperationProgressState.FINISHED
                    });
                    return CreateDiscoveryOperationExecutionResult(OperationStatusInfo.ProcessingFailure, new DiscoveryJobResult
                    {
                        JobResult = OBROVIK.Utility.DomainModel.Discovery.Enums.DiscoveryResultType.FAILED,
                        JobDetails = "Invalid Device Discovery operation type"
                    });
            }
        }

        /// <summary>
        /// Returns the result for one address together with its asset numbers; the list is null on
        /// every path except a completed service call.
        /// </summary>
        private async Task<(OperationExecutionResult opResult, List<string> assetNumbers)> ExecuteDiscoveryByAddressAsync(string address,
            DiscoveryDetails discoveryDetails, OperationProgressUpdateAsyncCallback operationProgressUpdateCallback)
        {
            List<string> discoveredDevicesIds = null;

            // A null result means the address or host name could not be resolved to an IP address,
            // and the service is not called.
            var targetCheckResult = await service.EnsureIPAddressAsync(address);
            if (targetCheckResult == null)
            {
                logger.SecureLogWarning($"ExecuteDiscoveryByAddress(): Unable to convert target = '{address:secure}' to IP address");
                var exceptionOutput = new Dictionary<string, string> { { "", "Incorrect IP address or host name" } };
                // EngineResult holds the error message for callers that read ResultDetails, and
                // FMAEngine is "NA".
                var additionalParams = new Dictionary<string, object> { { "FMAEngine", "NA" }, { "EngineResult", exceptionOutput } };

                return (CreateDiscoveryOperationExecutionResult(OperationStatusInfo.InvalidRequest, new DiscoveryJobResult
                {
                    JobResult = OBROVIK.Utility.DomainModel.Discovery.Enums.DiscoveryResultType.FAILED,
                    JobDetails = "Invalid Device Discovery definitions",
                    ResultDetails = additionalParams
                }), discoveredDevicesIds);
            }
            try // try-catch for Discovery process!
            {
                // The lambda forwards the service's progress reports straight to the operation's
                // progress callback.
                var processingResult = await service.DiscoverByAddressAsync(targetCheckResult, discoveryDetails, (progress) => operationProgressUpdateCallback(progress));
                OperationStatusInfo operationStatus = processingResult.operationStatus;
                DiscoveryJobResult resultDetails = processingResult.discoveryJobResult;
                List<string> assetNumbers = processingResult.discoveredDevicesIds;
                discoveredDevicesIds = assetNumbers;
                return (CreateDiscoveryOperationExecutionResult(operationStatus, resultDetails), discoveredDevicesIds);
            }
            catch (Exception ex)
            {
                // Database errors, cancellation and any other exception all return InvalidRequest
                // and differ only in JobDetails and in the log level.
                if (ex is SqlException)
                {
                    logger.LogError($"ExecuteDiscoveryByAddress: Database Failed: {ex}");
                    return (CreateDiscoveryOperationExecutionResult(OperationStatusInfo.InvalidRequest, new DiscoveryJobResult
                    {
                        JobResult = OBROVIK.Utility.DomainModel.Discovery.Enums.DiscoveryResultType.FAILED,
                        JobDetails = "Database failed",
                    }), discoveredDevicesIds);
                }

                if (ex is OperationCanceledException)
                {
                    logger.LogDebug("ExecuteDiscoveryByAddress: Operation Canceled");
                    return (CreateDiscoveryOperationExecutionResult(OperationStatusInfo.InvalidRequest, new DiscoveryJobResult
                    {
                        JobResult = OBROVIK.Utility.DomainModel.Discovery.Enums.DiscoveryResultType.FAILED,
                        JobDetails = "Operation was canceled",
                    }), discoveredDevicesIds);
                }

                logger.LogError($"ExecuteDiscoveryByAddress: Failed. Exception caught: {ex}");
                // No job result is passed here, so the result has no AdditionalParams, unlike the
                // other failure paths.
                return (CreateDiscoveryOperationExecutionResult(OperationStatusInfo.InvalidRequest), discoveredDevicesIds);
            }
        }

        /// <summary>
        /// Overwrites the three password fields in place on the shared parameters; this runs once
        /// per request, before any address is discovered, so every address uses the decrypted
        /// values.
        /// </summary>
        private void DecryptPasswords(DeviceConnectionParams connectionParams)
        {
            connectionParams.LoginPassword = encryptor.Decrypt(connectionParams.LoginPassword);
            connectionParams.SnmpV3Password = encryptor.Decrypt(connectionParams.SnmpV3Password);
            connectionParams.CommandCenterPassword = encryptor.Decrypt(connectionParams.CommandCenterPassword);
        }

        /// <summary>
        /// Status is Success only for OperationStatusInfo.Success; any other value, including
        /// DeviceUnreachable, maps to Failed.
        /// </summary>
        private OperationExecutionResult CreateDiscoveryOperationExecutionResult(OperationStatusInfo statusInfo,
            DiscoveryJobResult discoveryJobResult = null, string fmaEngine = "NA")
        {
            var discovertResult = new OperationExecutionResult
            {
                Status = statusInfo == OperationStatusInfo.Success ? OperationExecutionStatus.Success : OperationExecutionStatus.Failed,
                StatusInfo = statusInfo,
                OperationOutputResult = new OperationDetailedJSONResult
                {
                    SubOperation = new[] {
                        new SubOperationDetailedJSONResult
                        {
                            // The result always starts with exactly one discovery sub-operation,
                            // which registration results are later appended to.
                            Type = SubOperationType.FMA_07_DeviceDiscovery,
                            Result = statusInfo == OperationStatusInfo.Success ? OperationStatus.Success : OperationStatus.Failed,
                            Reason = statusInfo
                        }
                    }
                }
            };
            // AdditionalParams is set only when a job result is given, and it holds that result
            // serialized as JSON with FMAEngine, which no caller here overrides from "NA".
            if (discoveryJobResult != null)
            {
                discovertResult.OperationOutputResult.AdditionalParams = new Dictionary<string, string>
                {
                  { "Result", JsonConvert.SerializeObject(discoveryJobResult) },
                  { "FMAEngine", fmaEngine }
                };
            }

            return discovertResult;
        }
    }
}
