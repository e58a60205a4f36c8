/*
 * Runs device-discovery tasks handed over by the worker base. ExecuteRequestedOperation validates
 * the operation details, deserializes the discovery parameters from JSON, decrypts the stored
 * connection passwords in place and passes the target to ExecuteDiscoveryByAddress. That method
 * resolves the target to one IP address, reports progress through the callback and calls the
 * discovery service. Each outcome, including validation failures, is wrapped by Result into an
 * OperationExecutionResult, which carries the DiscoveryJobResult as JSON under the "Result" key
 * when one is given.
 */
using System;
using System.Collections.Generic;
using System.Net;
using VELRITIX.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Discovery.Enums;
using OBROVIK.Utility.DomainModel.Discovery.Enums;
using VELRITIX.Worker.Discovery.Service;
using VELRITIX.Worker.Discovery.Service.Abstract;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

namespace VELRITIX.Worker.Discovery.Controllers
{
    /// <summary>
    /// T is the concrete derived controller; it types the logger that is handed to the base class.
    /// </summary>
    public class DiscoveryWorkerController<T> : WorkerDependendController<T> where T : DiscoveryWorkerController<T>
    {
        /// <summary>
        /// Broadcast address; a target equal to it is treated as having no addresses to discover
        /// and ends with Partial status before any decryption or network work.
        /// </summary>
        private const string FakeIpAddress = "255.255.255.255";
        
        private readonly IDiscoveryWorkerService service;

        /// <summary>
        /// Encryption helper used only to decrypt the connection passwords; the constructor sets it
        /// to a shared singleton instance.
        /// </summary>
        private IEncryption _encryption;

        public DiscoveryWorkerController(IRequestContainer requestContainer, ILogger<T> logger) : base(requestContainer, logger)
        {
            _encryption = EncryptWithRijndaelAlgorithm.Instance;
            // The discovery service is created here rather than received through the constructor,
            // so each controller instance gets its own DiscoveryWorkerService.
            service = new DiscoveryWorkerService();
        }

        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails,
            OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            // Validation runs in this order: target type (a device or its address, as the task
            // manager hands on an address target), target address, operation type, parameters
            // JSON, connection parameters. The first check that fails sets the result.
            if (operationDetails.TargetType != OperationTargetType.Device && operationDetails.TargetType != OperationTargetType.DeviceIp)
            {
                logger.LogWarning($"{nameof(ExecuteRequestedOperation)}(): Unexpected target type: {operationDetails.TargetType}");
                return Result(OperationStatusInfo.Failed, new DiscoveryJobResult() { JobResult = DiscoveryResultType.Failed, JobDetails = "Invalid Device Discovery operation target type" });
            }

            if (string.IsNullOrEmpty(operationDetails.Target))
            {
                logger.LogWarning($"{nameof(ExecuteRequestedOperation)}(): Target address for discovering is empty");
                return Result(OperationStatusInfo.Failed, new DiscoveryJobResult() { JobResult = DiscoveryResultType.Failed, JobDetails = "Invalid parameters: Target" });
            }

            logger.LogDebug($"{nameof(ExecuteRequestedOperation)}(): Started. Operation: [{operationDetails.OperationType}]; Target: {operationDetails.Target}");

            // Only this operation type is handled, and it must pass the parameter checks below
            // before discovery starts.
            if (operationDetails.OperationType == OperationType.DiscoveryOfJalrovikDevices)
            {
                // Parameters holds the DiscoveryDetails as JSON; a JSON null yields null here and
                // is rejected just below.
                var discoveryDetails = JsonConvert.DeserializeObject<DiscoveryDetails>(operationDetails.Parameters);
                if (discoveryDetails == null)
                {
                    logger.LogWarning("ExecuteRequestedOperation(): Failed. Unable to obtain DiscoveryDetails. Target: " + operationDetails.Target);
                    return Result(OperationStatusInfo.Failed, new DiscoveryJobResult() { JobResult = DiscoveryResultType.Failed, JobDetails = "Invalid parameters: DiscoveryDetails" });
                }

                if (discoveryDetails.DeviceConnectionParams == null)
                {
                    logger.LogWarning("ExecuteRequestedOperation(): Failed. Device connection parameters are empty. Target: " + operationDetails.Target);
                    // Missing connection parameters report the same details text as missing
                    // DiscoveryDetails. This check must come before decryption, which dereferences
                    // DeviceConnectionParams.
                    return Result(OperationStatusInfo.Failed, new DiscoveryJobResult() { JobResult = DiscoveryResultType.Failed, JobDetails = "Invalid parameters: DiscoveryDetails" });
                }

                if (string.Equals(operationDetails.Target, FakeIpAddress, StringComparison.OrdinalIgnoreCase))
                {
                    logger.LogInformation("ExecuteRequestedOperation: Failed. fakeDiscoveryIpAddress: " + operationDetails.Target);
                    return Result(OperationStatusInfo.Partial, new DiscoveryJobResult() { JobResult = DiscoveryResultType.Failed, JobDetails = "Empty IP addresses list. No devices were found." });
                }

                // Decryption overwrites the password fields on the deserialized object itself, so
                // the service receives plain values.
                DecryptActionDetailsPasswords(discoveryDetails);
                return ExecuteDiscoveryByAddress(operationDetails.Target, discoveryDetails, operationProgressUpdateCallback);
            }

            logger.LogWarning($"{nameof(ExecuteRequestedOperation)}(): Failed. Unexpected discovery operation type: {operationDetails.OperationType}. Target: {operationDetails.Target}");
            // Any operation type other than Jalrovik discovery is rejected with Partial status
            // rather than Failed.
            return Result(OperationStatusInfo.Partial, new DiscoveryJobResult() { JobResult = DiscoveryResultType.Failed, JobDetails = "Invalid Device Discovery operation type" });
        }

        /// <summary>
        /// Progress is reported at 40 percent before resolving, 80 before the service call and 100
        /// after it returns; a failed resolution leaves progress at 40.
        /// </summary>
        private OperationExecutionResult ExecuteDiscoveryByAddress(string ipAddressOrFqdn, DiscoveryDetails discoveryDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Running40Percents });

            var ipAddress = GetIpAddress(ipAddressOrFqdn);
            if (ipAddress == null)
            {
                logger.LogWarning("ExecuteDiscoveryByAddress(): Unable to convert target = '" + ipAddressOrFqdn + "' to IP address");
                return Result(OperationStatusInfo.Failed, new DiscoveryJobResult() { JobResult = DiscoveryResultType.Failed, JobDetails = "Invalid Device Discovery definitions" });
            }

            try
            {
                operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Running80Percents });

                // Runs synchronously; any exception it throws is sorted out in the catch block
                // below.
                var discoveryJobResult = service.DiscoverByAddress(ipAddress, discoveryDetails);

                operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Running100Percents });
                
                // A null result from the service becomes Failed status, whereas a non-success
                // result below becomes Data status.
                if (discoveryJobResult == null)
                    return Result(OperationStatusInfo.Failed, new DiscoveryJobResult() { JobResult = DiscoveryResultType.Failed, JobDetails = "No devices were found" });

                // Only Succeeded keeps the service's own result. Any other JobResult is replaced
                // by a fresh "No devices were found" result under Data status, which Result still
                // maps to a Failed execution status.
                return discoveryJobResult.JobResult == DiscoveryResultType.Succeeded ? Result(OperationStatusInfo.Success, discoveryJobResult) : Result(OperationStatusInfo.Data, new DiscoveryJobResult() { JobResult = DiscoveryResultType.Failed, JobDetails = "No devices were found" });
            }
            catch (Exception ex)
            {
                // Database and cancellation errors get a specific message and a final 100 percent
                // progress report. Other exceptions get neither the progress update nor an
                // attached job result.
                if (ex is System.Data.SqlClient.SqlException)
                {
                    logger.LogError($"ExecuteDiscoveryByAddress: Database Failed: {ex}");
                    operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Running100Percents });
                    return Result(OperationStatusInfo.Failed, new DiscoveryJobResult() { JobResult = DiscoveryResultType.Failed, JobDetails = "Database failed" });
                }
                else if (ex is OperationCanceledException)
                {
                    logger.LogDebug("ExecuteDiscoveryByAddress: Operation Canceled");
                    operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Running100Percents });
                    return Result(OperationStatusInfo.Failed, new DiscoveryJobResult() { JobResult = DiscoveryResultType.Failed, JobDetails = "Operation was canceled" });
                }
                else
                {
                    logger.LogError($"ExecuteDiscoveryByAddress: Failed. Exception caught: {ex}");
                    return Result(OperationStatusInfo.Failed);
                }
            }
        }

        private static IPAddress GetIpAddress(string ipAddressOrFqdn)
        {
            IPAddress result;
            if (IPAddress.TryParse(ipAddressOrFqdn, out result) == false)
            {
                try
                {
                    var addresses = Dns.GetHostAddressesAsync(ipAddressOrFqdn).Result;
                    if (addresses.Length > 0)
                        return addresses[0];
                }
                catch (AggregateException)
                {
                    return null;
                }
            }
            return result;
        }

        /// <summary>
        /// Replaces four password fields of the connection parameters with their decrypted values;
        /// the caller has already checked that DeviceConnectionParams is not null.
        /// </summary>
        private void DecryptActionDetailsPasswords(DiscoveryDetails discoveryDetails)
        {
            discoveryDetails.DeviceConnectionParams.LoginPassword = _encryption.Decrypt(discoveryDetails.DeviceConnectionParams.LoginPassword);
            discoveryDetails.DeviceConnectionParams.SnmpV3Password = _encryption.Decrypt(discoveryDetails.DeviceConnectionParams.SnmpV3Password);
            discoveryDetails.DeviceConnectionParams.SnmpV3PrivacyPassword = _encryption.Decrypt(discoveryDetails.DeviceConnectionParams.SnmpV3PrivacyPassword);
            discoveryDetails.DeviceConnectionParams.CommandCenterPassword = _encryption.Decrypt(discoveryDetails.DeviceConnectionParams.CommandCenterPassword);
        }

        /// <summary>
        /// Maps the status onto a single DeviceDiscovering sub-operation. Only Success gives a
        /// successful execution and sub-operation result; Partial, Data and Failed all map to
        /// failure, while StatusInfo and Reason keep the status that was passed in.
        /// </summary>
        private OperationExecutionResult Result(OperationStatusInfo status, DiscoveryJobResult discoveryResult = null)
        {
            var result = new OperationExecutionResult
            {
                Status = status == OperationStatusInfo.Success ? OperationExecutionStatus.Success : OperationExecutionStatus.Failed,
                StatusInfo = status,
                OperationOutputResult = new OperationDetailedJSONResult
                {
                    SubOperation = new[] { new SubOperationDetailedJSONResult
                    {
                        Type = SubOperationType.DeviceDiscovering,
                        Result = status == OperationStatusInfo.Success ? OperationStatus.Success : OperationStatus.Failed,
                        Reason = status
                    }
                    }
                },
            };

            // When no job result is passed, as for unexpected exceptions, AdditionalParams is left
            // unset.
            if (discoveryResult != null)
            {
                result.OperationOutputResult.AdditionalParams = new Dictionary<string, string> { { "Result", JsonConvert.SerializeObject(discoveryResult) } };
            }

            return result;
        }
    }
}
