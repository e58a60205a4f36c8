/*
 * Routes one certificate-related worker operation for a device target to its handler and returns
 * the resulting OperationExecutionResult. ExecuteRequestedOperation maps the operation type to a
 * sub-operation type, asks the device filter service to validate the target, resolves adaptor
 * parameters, and checks that the device is connected before it dispatches. The private handlers
 * deserialize the JSON Parameters string into a typed worker-params object. They turn null or
 * incomplete input into a failed, non-retried result, and otherwise await the certificate worker
 * service and pass its result through. Both services come lazily from the IoC container and are
 * shared by every handler, and the dispatcher blocks on each handler's task through Result.
 */
using VELRITIX.AccessDevice.CertificateController;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.RestartDeviceController;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.Worker.CertificateManagement.Services.Abstract;
using VELRITIX.Worker.CertificateManagement.Services.ExtenstionServices.Abstract;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace VELRITIX.Worker.CertificateManagement.Controllers
{
	public abstract partial class CertificateManagementWorkerController<T>: WorkerDependendController<T> where T : CertificateManagementWorkerController<T>
	{
        #region Fields
        /// <summary>
        /// Holds a deferred handle from the IoC container; the service property below reads its
        /// Value, so the service is resolved when a handler first needs it, not during
        /// construction.
        /// </summary>
        private readonly Lazy<ICertificateWorkerService> _lazyService;
        /// <summary>
        /// Deferred handle for the device filter service, which is read only during the validation
        /// step of ExecuteRequestedOperation.
        /// </summary>
        private readonly Lazy<IDeviceFilterService> _lazyFilterService;
        #endregion

        #region Properties
		
        /// <summary>
        /// The certificate worker service used by every handler here; it does the actual device and
        /// certificate work.
        /// </summary>
        protected ICertificateWorkerService service
        {
            get { return _lazyService.Value; }
        }

        /// <summary>
        /// The device filter service; ExecuteRequestedOperation uses it to check that the target
        /// may run the mapped sub-operation.
        /// </summary>
        protected IDeviceFilterService filterService
        {
            get { return _lazyFilterService.Value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Only obtains the lazy handles, leaving the base class to keep the request container and
        /// the logger that the handlers use.
        /// </summary>
        public CertificateManagementWorkerController(IRequestContainer requestContainer, ILogger<T> logger)
            : base(requestContainer, logger)
        {
            _lazyService = IoC.Instance().GetLazy<ICertificateWorkerService>();
            _lazyFilterService = IoC.Instance().GetLazy<IDeviceFilterService>();
        }
        #endregion

        /// <summary>
        /// Runs in a fixed order: map the sub-operation type, validate, build adaptor parameters,
        /// check the connection, then dispatch. Any failure before dispatch returns early, so a
        /// handler only runs for a validated, connected device.
        /// </summary>
        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails,
            OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            logger.LogDebug("ExecuteRequestedOperation() OperationType={0}; Target={1}; TargetType={2} ", operationDetails.OperationType, operationDetails.Target,
                operationDetails.TargetType);

            var target = operationDetails.Target;

            // The mapped sub-operation type serves two purposes: it is passed to the filter's
            // validation, and it is reported in the not-connected failure below. AddSCEPSettings
            // and CsrContent both map to AddScepSettings. Every type not listed, such as ViewCSR,
            // GetSCEPSettings or ImportCertificate, falls to CsrContent_Operation.
            SubOperationType subOperationType;

            if (operationDetails.OperationType == OperationType.CertificateManagement_AddSCEPSettings)
            {
                subOperationType = SubOperationType.CertificateManagement_AddScepSettings;
            }
            else if (operationDetails.OperationType == OperationType.CertificateManagement_EditSCEPSettings)
            {
                subOperationType = SubOperationType.CertificateManagement_EditScepSettings;
            }
            else if (operationDetails.OperationType == OperationType.CertificateManagement_GetSCEPSettings)
            {
                subOperationType = SubOperationType.CertificateManagement_GetScepSettings;
            }
            else if (operationDetails.OperationType == OperationType.AddSCEPSettings ||
                     operationDetails.OperationType == OperationType.CsrContent)
            {
                subOperationType = SubOperationType.AddScepSettings;
            }
            else if (operationDetails.OperationType == OperationType.EditSCEPSettings)
            {
                subOperationType = SubOperationType.EditScepSettings;
            }
            else if (operationDetails.OperationType == OperationType.EnrollSCEPCertificate)
            {
                subOperationType = SubOperationType.EnrollScepCertificate;
            }
            else if (operationDetails.OperationType == OperationType.RenewCertificate)
            {
                subOperationType = SubOperationType.RenewDeviceScepCertificate;
            }
            else
            {
                // For example, OperationType.CheckSCEPRevocationStatus reaches this branch, so it
                // is validated and reported as CsrContent_Operation.
                subOperationType = SubOperationType.CsrContent_Operation;
            }

            // A non-null result means the filter rejected the target for this sub-operation; that
            // result is returned unchanged and the device is never contacted.
            var operationExecutionResult = filterService.ValidateDevicesForCertificates(target, subOperationType);

            if (operationExecutionResult != null)
            {
                return operationExecutionResult;
            }

            // Adaptor parameters for the target; they select the device controller and are passed
            // on to every handler and service call.
            var parametrs = service.GetAddaptorsParams(target);

            var controller = DeviceController.GetController(parametrs);

            // The connection probe runs only when DeviceIdentifier.IsSameDevice(parametrs, null)
            // returns true; otherwise isDeviceConnected stays false and the not-connected branch
            // below is taken.
            var isDeviceConnected = false;
            if (DeviceIdentifier.IsSameDevice(parametrs, null))
            {
                isDeviceConnected = controller.IsDeviceConnected(logger);
            }

            if (!isDeviceConnected)
            {
                logger.LogWarning(
                    "ExtractGeneralDeviceProperties ip=<{0}>, device is not connected",
                    parametrs.IpAddress);
                // Saves the IsNotConnected status for the target before failing, so the stored
                // device state matches the reported failure.
                service.UpdateDeviceStatus(target, DeviceStatus.IsNotConnected);
                // This failure carries Device_IsNotConnected as both the top-level status info and
                // the sub-operation reason, tagged with the mapped sub-operation type. Unlike the
                // invalid-parameter failures, it does not set IgnoreRetrySettings.
                var operationExecutionResultCopy = new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OperationStatusInfo.Device_IsNotConnected
                };

                operationExecutionResultCopy.OperationOutputResult = new OperationDetailedJSONResult
                {
                    SubOperation = new[]
                    {
                        new SubOperationDetailedJSONResult
                        {
                            Type = subOperationType,
                            Result = OperationStatus.Failed,
                            Reason = OperationStatusInfo.Device_IsNotConnected
                        }
                    }
                };

                return operationExecutionResultCopy;
            }

            // Each case blocks on its handler's task with Result, because this override is
            // synchronous. AddSCEPSettings and CsrContent share AddScepSettings and differ only in
            // the isOnlyCsrRequest flag. ViewCSR is the only handler that takes no progress
            // callback.
            switch (operationDetails.OperationType)
            {
                case OperationType.CertificateManagement_AddSCEPSettings:
                    return ProcessAddScepSettings(operationDetails, target, parametrs, operationProgressUpdateCallback).Result;
                case OperationType.CertificateManagement_EditSCEPSettings:
                    return ProcessEditScepSettings(operationDetails, target, parametrs, operationProgressUpdateCallback).Result;
                case OperationType.CertificateManagement_GetSCEPSettings:
                    return ProcessGetScepSettings(operationDetails, target, parametrs, operationProgressUpdateCallback).Result;
                case OperationType.AddSCEPSettings:
                    return AddScepSettings(operationDetails, target, parametrs, operationProgressUpdateCallback, false).Result;
                case OperationType.EditSCEPSettings:
                    return EditScepSettings(operationDetails, target, parametrs, operationProgressUpdateCallback).Result;
                case OperationType.EnrollSCEPCertificate:
                    return ProcessEnrollScepCertificate(operationDetails, target, parametrs, operationProgressUpdateCallback).Result;
                case OperationType.CsrContent:
                    return AddScepSettings(operationDetails, target, parametrs, operationProgressUpdateCallback, true).Result;
                case OperationType.GetSCEPSettings:
                    return GetScepSettings(operationDetails, target, parametrs, operationProgressUpdateCallback).Result;
                case OperationType.CheckSCEPRevocationStatus:
                    return CheckRevocationStatus(operationDetails, target, parametrs, operationProgressUpdateCallback).Result;
                case OperationType.RenewCertificate:
                    return RenewDeviceScepCertificate(operationDetails, target, parametrs, operationProgressUpdateCallback)
                        .Result;
                case OperationType.ViewCSR:
                    return ViewCsrContent(operationDetails, target, parametrs)
                        .Result;
                // The certificate import, deletion and protocol assignment that the certificate
                // management service schedules for a device.
                case OperationType.ImportCertificate:
                    // These three cases deserialize Parameters inline into their worker-params
                    // type and return the service result as is, without a local wrapper method.
                    return service.InstallCertificates(target, parametrs, JsonConvert.DeserializeObject<ImportCertificateWorkerParams>(operationDetails.Parameters)).Result;
                case OperationType.DeleteCertificate:
                    return service.DeleteCertificates(target, parametrs, JsonConvert.DeserializeObject<DeleteCertificateWorkerParams>(operationDetails.Parameters)).Result;
                case OperationType.AssignProtocols:
                    return service.AssignCertificates(target, parametrs, JsonConvert.DeserializeObject<AssignProtocolsWorkerParams>(operationDetails.Parameters)).Result;
            }

            // Reached only when the operation type matches no case. The result is Failed with
            // StatusInfo Other, and IgnoreRetrySettings is set as for the invalid-parameter
            // results.
            var operationExecutionRequestedOperationResult = new OperationExecutionResult();
            operationExecutionRequestedOperationResult.Status = OperationExecutionStatus.Failed;
            operationExecutionRequestedOperationResult.StatusInfo = OperationStatusInfo.Other;
            operationExecutionRequestedOperationResult.IgnoreRetrySettings = true;

            return operationExecutionRequestedOperationResult;
        }

        #region Private Methods
        /// <summary>
        /// Accepts two Parameters shapes. One is a wrapper object with separate install settings,
        /// and the other is a flat AddScepSettingsWorkerParams. With isOnlyCsrRequest true, the
        /// call serves the CsrContent operation through the same service method.
        /// </summary>
        private async Task<OperationExecutionResult> AddScepSettings(OperationDetails operationDetails, string target, DeviceAdaptorParams parametrs, OperationProgressUpdateCallback operationProgressUpdateCallback, bool isOnlyCsrRequest = false)
        {
            InstallSettings installSettings = null;
            AddScepSettingsWorkerParams addSCEPSettingsInformation;

            // The shape is chosen by a plain substring test on the raw JSON. The key must appear
            // as "installSettings" immediately followed by a colon. A payload written with a space
            // before the colon fails the test and is read as the flat shape.
            if (operationDetails.Parameters.Contains("\"installSettings\":"))
            {
                // The wrapper is parsed into a key-to-token dictionary; the indexers below throw
                // KeyNotFoundException if either expected key is absent.
                var parsedObject = JsonConvert.DeserializeObject<Dictionary<string, Newtonsoft.Json.Linq.JToken>>(operationDetails.Parameters);
                addSCEPSettingsInformation = parsedObject["addScepSettingsWorkerParams"].ToObject<AddScepSettingsWorkerParams>();
                // In the flat shape installSettings stays null and is passed to the service as
                // null.
                installSettings = parsedObject["installSettings"].ToObject<InstallSettings>();
            }
            else
            {
                addSCEPSettingsInformation = JsonConvert.DeserializeObject<AddScepSettingsWorkerParams>(operationDetails.Parameters);
            }

            // The settings need a ScepServerSettings section as well as a non-null object; a
            // missing section counts as invalid input, not as a service failure.
            if (addSCEPSettingsInformation == null ||
                addSCEPSettingsInformation.ScepServerSettings == null)
            {
                var message = $"AddScepSettings(). Device id - {target}. Invalid parameters - {operationDetails.Parameters}";
                logger.LogWarning(message);

                var operationExecutionResult = new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed
                };

                operationExecutionResult.OperationOutputResult = new OperationDetailedJSONResult
                {
                    SubOperation = new[]
                    {
                        new SubOperationDetailedJSONResult
                        {
                            // The sub-operation is always reported as AddScepSettings, including
                            // when this method runs for a CsrContent request.
                            Type = SubOperationType.AddScepSettings,
                            Result = OperationStatus.Failed,
                            Reason = OperationStatusInfo.Common_InvalidOperationInputParams
                        }
                    }
                };

                // Marks the result as not subject to the retry settings.
                operationExecutionResult.IgnoreRetrySettings = true;

                return operationExecutionResult;
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context; the
            // dispatcher blocks on Result, and this avoids needing that blocked context to resume.
            var operationExecutionResultCopy = await service
                .AddScepSettings(target, parametrs, addSCEPSettingsInformation, isOnlyCsrRequest, installSettings)
                .ConfigureAwait(false);

            return operationExecutionResultCopy;
        }

        /// <summary>
        /// Checks the revocation status of a SCEP certificate through the service, after
        /// deserializing CheckRevocationStatusWorkerParams.
        /// </summary>
        private async Task<OperationExecutionResult> CheckRevocationStatus(OperationDetails operationDetails, string target, DeviceAdaptorParams parametrs, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            var checkRevStatusCertificateInformation = JsonConvert.DeserializeObject<CheckRevocationStatusWorkerParams>(operationDetails.Parameters);

            // Only a null object counts as invalid here; the failure has no OperationOutputResult
            // or StatusInfo, just Failed with retries ignored.
            if (checkRevStatusCertificateInformation == null)
            {
                var message = $"CheckRevocationStatus(). Device id - {target}. Invalid parameters - {operationDetails.Parameters}";
                logger.LogWarning(message);

                var operationExecutionResult = new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,
                    IgnoreRetrySettings = true
                };

                return operationExecutionResult;
            }

            var operationExecutionResultCopy = await service.CheckRevocationStatus(target, parametrs, checkRevStatusCertificateInformation).ConfigureAwait(false);

            return operationExecutionResultCopy;
        }

        /// <summary>
        /// Same pattern as AddScepSettings but with a single parameter shape: Parameters must
        /// deserialize to EditScepSettingsWorkerParams with a ScepServerSettings section.
        /// </summary>
        private async Task<OperationExecutionResult> EditScepSettings(OperationDetails operationDetails, string target, DeviceAdaptorParams parametrs, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            var editSCEPSettingsInformation = JsonConvert.DeserializeObject<EditScepSettingsWorkerParams>(operationDetails.Parameters);

            if (editSCEPSettingsInformation == null ||
                editSCEPSettingsInformation.ScepServerSettings == null)
            {
                var message = $"EditScepSettings(). Device id - {target}. Invalid parameters - {operationDetails.Parameters}";
                logger.LogWarning(message);

                var operationExecutionResult = new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed
                };

                operationExecutionResult.OperationOutputResult = new OperationDetailedJSONResult
                {
                    SubOperation = new[]
                    {
                        new SubOperationDetailedJSONResult
                        {
                            // The failure is tagged EditScepSettings with
                            // Common_InvalidOperationInputParams, mirroring the add path.
                            Type = SubOperationType.EditScepSettings,
                            Result = OperationStatus.Failed,
                            Reason = OperationStatusInfo.Common_InvalidOperationInputParams
                        }
                    }
                };

                operationExecutionResult.IgnoreRetrySettings = true;

                return operationExecutionResult;
            }

            var operationExecutionResultCopy = await service
                .EditScepSettings(target, parametrs, editSCEPSettingsInformation)
                .ConfigureAwait(false);

            return operationExecutionResultCopy;
        }

        /// <summary>
        /// Reads the device's SCEP settings through the service; the only input check is that
        /// Parameters deserializes to a non-null object.
        /// </summary>
        private async Task<OperationExecutionResult> GetScepSettings(OperationDetails operationDetails, string target, DeviceAdaptorParams parametrs, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            var getSCEPSettingsInformation = JsonConvert.DeserializeObject<GetScepSettingsWorkerParams>(operationDetails.Parameters);

            if (getSCEPSettingsInformation == null)
            {
                var message = $"GetScepSettings(). Device id - {target}. Invalid parameters - {operationDetails.Parameters}";
                logger.LogWarning(message);

                // As in CheckRevocationStatus, the invalid-input result carries only Failed status
                // and IgnoreRetrySettings, with no sub-operation detail.
                var operationExecutionResult = new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,
                    IgnoreRetrySettings = true
                };

                return operationExecutionResult;
            }

            var operationExecutionResultCopy = await service.GetScepSettings(target, parametrs, getSCEPSettingsInformation).ConfigureAwait(false);

            return operationExecutionResultCopy;
        }

        /// <summary>
        /// Renews the device's SCEP certificate through the service once the renewal parameters
        /// deserialize to a non-null object.
        /// </summary>
        private async Task<OperationExecutionResult> RenewDeviceScepCertificate(OperationDetails operationDetails,
            string target,
            DeviceAdaptorParams parameters,
            OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            var renewDeviceScepCertificateParams = JsonConvert.DeserializeObject<RenewDeviceScepCertificateWorkerParams>(operationDetails.Parameters);

            // This invalid-input branch logs nothing, unlike the other handlers, but still reports
            // a RenewDeviceScepCertificate sub-operation failure and ignores retries.
            if (renewDeviceScepCertificateParams == null)
            {
                var operationExecutionResult = new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed
                };

                operationExecutionResult.OperationOutputResult = new OperationDetailedJSONResult
                {
                    SubOperation = new[]
                    {
                        new SubOperationDetailedJSONResult
                        {
                            Type = SubOperationType.RenewDeviceScepCertificate,
                            Result = OperationStatus.Failed,
                            Reason = OperationStatusInfo.Common_InvalidOperationInputParams
                        }
                    }
                };

                operationExecutionResult.IgnoreRetrySettings = true;

                return operationExecutionResult;
            }

            var operationExecutionResultCopy = await service
                .RenewDeviceScepCertificate(target, parameters, renewDeviceScepCertificateParams)
                .ConfigureAwait(false);

            return operationExecutionResultCopy;
        }
        /// <summary>
        /// Returns the CSR content for the device from the service; its signature has no progress
        /// callback, matching its call site in the dispatcher.
        /// </summary>
        private async Task<OperationExecutionResult> ViewCsrContent(OperationDetails operationDetails, string target, DeviceAdaptorParams parametrs)
        {
            var viewCSRInformation = JsonConvert.DeserializeObject<ViewCsrContentWorkerParams>(operationDetails.Parameters);

            if (viewCSRInformation == null)
            {
                var message = $"ViewCsrContent(). Device id - {target}. Invalid parameters - {operationDetails.Parameters}";
                logger.LogWarning(message);

                var operationExecutionResult = new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed
                };

                operationExecutionResult.OperationOutputResult = new OperationDetailedJSONResult
                {
                    SubOperation = new[]
                    {
                        new SubOperationDetailedJSONResult
                        {
                            // Tagged CsrContent_Operation, the same type the dispatcher's mapping
                            // assigns to ViewCSR, so validation and failure reporting use one
                            // type.
                            Type = SubOperationType.CsrContent_Operation,
                            Result = OperationStatus.Failed,
                            Reason = OperationStatusInfo.Common_InvalidOperationInputParams
                        }
                    }
                };

                operationExecutionResult.IgnoreRetrySettings = true;

                return operationExecutionResult;
            }

            var operationExecutionResultCopy = await service.ViewCsrCertificate(target, parametrs, viewCSRInformation).ConfigureAwait(false);

            return operationExecutionResultCopy;
        }
        /// <summary>
        /// Adds a device restart step after an operation and merges its outcome into the given
        /// result, which it also returns. On success, it reports half progress, restarts the
        /// device, and appends a RestartCropus sub-operation entry. OperationOutputResult and its
        /// SubOperation must be non-null in that case, because Concat throws ArgumentNullException
        /// on a null source.
        /// </summary>
        private OperationExecutionResult RestartChainSubOperation(string target, DeviceAdaptorParams parametrs, OperationExecutionResult operationExecutionResult, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            if (operationExecutionResult.Status == OperationExecutionStatus.Success)
            {
                operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.OperationProgress_HalfExplorationCompleted });

                //restart the device
                var isRestartSubOperationSuccessFulResult = service.Restart(target, parametrs);
                // The restart outcome is a plain boolean from the service; both branches report
                // completion progress, but only success keeps the original Success status.
                if (isRestartSubOperationSuccessFulResult)
                {
                    operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.OperationProgress_OperationCompleted });
                    // Appends to the existing sub-operation entries instead of replacing them, so
                    // the earlier step's result stays visible next to the restart.
                    operationExecutionResult.OperationOutputResult.SubOperation = operationExecutionResult.OperationOutputResult.SubOperation.Concat(new[]
                    {
                        new SubOperationDetailedJSONResult
                        {
                            Type = SubOperationType.RestartCropus,
                            Result = OperationStatus.Success
                        }
                    });
                }
                else
                {
                    // A failed restart turns the whole result Failed with Device_RestartFailed,
                    // even though the preceding operation succeeded.
                    operationExecutionResult.Status = OperationExecutionStatus.Failed;
                    operationExecutionResult.StatusInfo = OperationStatusInfo.Device_RestartFailed;
                    operationExecutionResult.OperationOutputResult.SubOperation =
                        operationExecutionResult.OperationOutputResult.SubOperation.Concat(new[]
                        {
                            new SubOperationDetailedJSONResult
                            {
                                Type = SubOperationType.RestartCropus,
                                Result = OperationStatus.Failed,
                                Reason = OperationStatusInfo.Device_RestartFailed
                            }
                        });
                    operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.OperationProgress_OperationCompleted });
                }
            }
            else
            {
                // When the earlier step did not succeed, no restart is attempted; only completion
                // progress is reported and the result is returned unchanged.
                operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.OperationProgress_OperationCompleted });
            }

            return operationExecutionResult;
        }
		#endregion
	}
}
