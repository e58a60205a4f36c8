/*
 * Runs address book operations for one device as a worker task. ExecuteRequestedOperation first
 * checks the target device id, then uses the service to get adaptor parameters, checks that the
 * device is reachable, and obtains a device-specific address book controller. It then dispatches
 * on the operation type to add items, export, read or submit. Every handler passes that controller
 * to the shared service field, which does the device work and builds the output results. Progress
 * is reported through the callback, and the device's stored status is set to Offline when the
 * device cannot be reached and to Normal after a successful add or submit.
 */
using VELRITIX.AccessDevice.AddressBookIndividualController;
using VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Worker.AddressBookIndividual.Services;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OperationType = OBROVIK.Utility.DomainModel.Service.OperationType;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using System;
using System.Diagnostics;

namespace VELRITIX.Worker.AddressBookIndividual.Controllers
{
    /// <summary>
    /// The self-referencing constraint lets the base class use the concrete subclass type, which is
    /// the same T given to the logger in the constructor.
    /// </summary>
    public abstract class AddressBookIndividualWorkerController<T> : WorkerDependendController<T>
       where T : AddressBookIndividualWorkerController<T>
    {
        /// <summary>
        /// The service that every handler uses: it supplies adaptor parameters, runs the device
        /// operations and builds each operation's output JSON.
        /// </summary>
        private readonly IAddressBookIndividualWorkerService cl;

        protected AddressBookIndividualWorkerController(IRequestContainer requestContainer,
            IAddressBookIndividualWorkerService AddressBookIndividualWorkerService,
            ILogger<T> logger) : base(requestContainer, logger)
        {
            cl = AddressBookIndividualWorkerService;
        }

        /// <summary>
        /// Every failure is returned as a result object rather than thrown, except exceptions that
        /// the catches below do not handle. The timing log at the end is written only for
        /// operations that reach a handler; early returns skip it.
        /// </summary>
        protected override OperationExecutionResult ExecuteRequestedOperation(
            OperationDetails operationDetails, OperationProgressUpdateCallback? operationProgressUpdateCallback)
        {
            var type = operationDetails.OperationType;
            var parameters = operationDetails.Parameters;

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            logger.LogDebug("ExecuteRequestedOperation() OperationType={0}; Target={1}; TargetType={2}, StartTime={3}",
                operationDetails.OperationType,
                operationDetails.Target,
                operationDetails.TargetType,
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));

            var deviceId = operationDetails.Target;
            // A null or empty target fails at once with NotSuitableDeviceProvided.
            // IgnoreRetrySettings is set on this result and on the unsupported-type result, but
            // not on the not-connected result.
            if (deviceId == null || deviceId.Equals(string.Empty))
            {
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OperationStatusInfo.NotSuitableDeviceProvided,
                    IgnoreRetrySettings = true,
                    OperationOutputResult = cl.GetOperationResult(parameters, OperationStatusInfo.NotSuitableDeviceProvided, OperationStatus.Failed),
                };
            }

            // The data access object is resolved here because the offline branch below needs it to
            // record the device status.
            IDeviceDataAccess DeviceDA = IoC.Instance().Get<IDeviceDataAccess>();

            // The same parameters are used twice: raw to pick the device controller and the
            // address book controller, and wrapped in AdaptorParams as the second argument to
            // GetNecessaryController.
            var adaptorParams = cl.GetAddaptorsParams(deviceId);
            AdaptorParams adaptorParamss = new AdaptorParams(adaptorParams);

            IDeviceController controller = DeviceController.GetController(adaptorParams);

            bool deviceConnected = false;

            // If IsSameDevice returns false, the device is never contacted, deviceConnected stays
            // false, and the device is treated as not connected and marked Offline.
            if (DeviceIdentifier.IsSameDevice(adaptorParams))
            {
                deviceConnected = controller.IsDeviceConnected(logger);
            }

            if (!deviceConnected)
            {
                logger.LogWarning("ExecuteRequestedOperation ip=<{0}>, device is not connected", adaptorParams.IpAddress);

                DeviceDA.UpdateDeviceStatus(deviceId, DeviceStatus.Offline);

                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OperationStatusInfo.NotConnecting,
                    OperationOutputResult = cl.GetOperationResult(parameters, OperationStatusInfo.NotConnecting, OperationStatus.Failed),
                };
            }

            // NotMatchModel is the fallback status. It is reported if GetNecessaryController
            // returns null without throwing; a caught exception overwrites it below.
            var inialized = OperationStatusInfo.NotMatchModel;
            IAddressBookIndividualController? ccx = null;
            try
            {
                // Only the two exception types below are caught. Any other exception thrown here
                // leaves this method.
                ccx = AddressBookIndividualController.GetNecessaryController(adaptorParams,adaptorParamss);
            }
            catch (IndvAddressBookControllerException ex)
            {
                logger.LogDebug("Exception caught while initializing AddressBookIndividual Controller {0}", ex.Message);
                logger.LogDebug(ex.StackTrace);
                // The controller exception carries its own status, which is passed straight
                // through to the caller's result.
                inialized = ex.StatusInfo;
            }
            catch (DeviceControllerException ex)
            {
                logger.LogDebug("Exception caught while initializing AddressBookIndividual Controller {0}", ex.Message);
                logger.LogDebug(ex.StackTrace);
                // Only this exact message maps to WSDConnectionError. Any other
                // DeviceControllerException message is reported as NotSupportedDevice.
                if (ex.Message == "WSD Connection error")
                {
                    inialized = OperationStatusInfo.WSDConnectionError;
                }
                else
                {
                    inialized = OperationStatusInfo.NotSupportedDevice;
                }
            }

            // This result sets ContinueTargetExecutionChain and uses whichever status the steps
            // above left in inialized.
            if (ccx == null)
            {
                logger.LogDebug("AddressBookIndividual controller wasn`t initiated for device " + LogProtector.Hash(deviceId));

                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = inialized,
                    ContinueTargetExecutionChain = true,
                    OperationOutputResult = cl.GetOperationResult(parameters, inialized, OperationStatus.Failed),
                };
            }

            OperationExecutionResult result;
            // The four export cases call the same generic method. The type argument chooses which
            // kind of address book entry is exported.
            switch (type)
            {
                case OperationType.OPERATE_ADDRESS_BOOK_INDIVIDUAL:
                    result = AddItems(parameters, deviceId, ccx, operationProgressUpdateCallback);
                    break;
                case OperationType.EXPORT_ADDRESS_BOOK_INDIVIDUAL:
                    result = ExportAddressBookIndividual<IndvAddressValue>(parameters, deviceId, ccx, operationProgressUpdateCallback);
                    break;
                case OperationType.EXPORT_PERSONAL_ADDRESS_BOOK_INDIVIDUAL:
                    result = ExportAddressBookIndividual<IndvPersonalAddressValue>(parameters, deviceId, ccx, operationProgressUpdateCallback);
                    break;
                case OperationType.EXPORT_GROUP_ADDRESS_BOOK_INDIVIDUAL:
                    result = ExportAddressBookIndividual<IndvGroupAddressValue>(parameters, deviceId, ccx, operationProgressUpdateCallback);
                    break;
                case OperationType.EXPORT_ONE_TOUCH_ADDRESS_BOOK_INDIVIDUAL:
                    result = ExportAddressBookIndividual<IndvOneTouchKeyValue>(parameters, deviceId, ccx, operationProgressUpdateCallback);
                    break;
                case OperationType.GET_ADDRESS_BOOK_INDIVIDUAL:
                    result = GetAddressBook(deviceId, ccx, operationProgressUpdateCallback);
                    break;
                case OperationType.SET_ADDRESS_BOOK_INDIVIDUAL:
                    result = SubmitAddressBook(parameters, deviceId, ccx, operationProgressUpdateCallback);
                    break;
                // Unknown operation types are rejected after the device has already been
                // contacted, so this branch still requires a reachable and supported device.
                default:
                    logger.LogDebug($"No matching operation type found for OperationType = {operationDetails.OperationType}");

                    return new OperationExecutionResult()
                    {
                        Status = OperationExecutionStatus.Failed,
                        StatusInfo = OperationStatusInfo.NotSupported,
                        IgnoreRetrySettings = true,
                        OperationOutputResult = cl.GetOperationResult(parameters, OperationStatusInfo.NotSupported, OperationStatus.Failed),
                    };
            }
            stopwatch.Stop();
            logger.LogDebug($"ExecuteRequestedOperation device properties operation={operationDetails.OperationType}, time={stopwatch.Elapsed.TotalSeconds}");
            return result;
        }


        /// <summary>
        /// Parses the configuration JSON, asks the service to add the items on the device, and
        /// turns the service's status into a task result. A status of 0 counts as success; any
        /// other value is a failure.
        /// </summary>
        private OperationExecutionResult AddItems(string? parameters, string deviceId,
            IAddressBookIndividualController AddressBookIndividualController, OperationProgressUpdateCallback? operationProgressUpdateCallback)
        {
            logger.LogDebug("Adding items for device: " + LogProtector.Hash(deviceId) + ". Items: " + parameters);

            var AddressBookIndividualInfo = JsonHelpers.CreateFromJsonString<AddressBookIndividualConfigurationInfo>(parameters);

            // This covers both JSON that does not parse to an object and an object with no
            // AddressBookIndividual section. It returns ParametersAreInvalid with a hashed device
            // id in the details, and the service is never called.
            if (AddressBookIndividualInfo?.AddressBookIndividual == null)
            {
                return new OperationExecutionResult()
                {
                    ContinueTargetExecutionChain = true,
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OperationStatusInfo.ParametersAreInvalid,
                    OperationOutputResult = new OperationDetailedJSONResult()
                    {
                        AdditionalParams = new()
                        {
                            { "AddressBookIndividual", "Departmental Address book info is null for device: " + LogProtector.Hash(deviceId) },
                        }
                    }
                };
            }

            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Requesting });


            // Called on the parsed model before it is passed to the service. The same model object
            // is later passed to GetAddItemsOperationResult.
            AddressBookIndividualInfo.AddressBookIndividual.BackupIds();


            // The service reports progress as plain ints. The lambda sends them through
            // UpdateOperationProgress, which forwards only values that match a defined progress
            // state.
            var resultModel = cl.AddItems(deviceId, AddressBookIndividualInfo, AddressBookIndividualController, progress => UpdateOperationProgress(progress, operationProgressUpdateCallback));

            logger.LogDebug($"Adding items executed for device: {LogProtector.Hash(deviceId)}. Status: {resultModel.OperationStatusInfo}");

            // The failure result uses the same output builder as the success result, so partial
            // results can still be reported. It also sets ContinueTargetExecutionChain.
            if (resultModel.OperationStatusInfo != 0)
            {
                return new OperationExecutionResult()
                {
                    ContinueTargetExecutionChain = true,
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = resultModel.OperationStatusInfo,
                    OperationOutputResult = cl.GetAddItemsOperationResult(AddressBookIndividualInfo.AddressBookIndividual, resultModel),
                };
            }

            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.ProcessingDataFinished });

            IDeviceDataAccess deviceDA = IoC.Instance().Get<IDeviceDataAccess>();

            // The device is marked Normal only after a successful add, after the
            // ProcessingDataFinished progress has been sent.
            deviceDA.UpdateDeviceStatus(deviceId, DeviceStatus.Normal);

            return new OperationExecutionResult()
            {
                Status = OperationExecutionStatus.Successful,
                StatusInfo = resultModel.OperationStatusInfo,
                OperationOutputResult = cl.GetAddItemsOperationResult(AddressBookIndividualInfo.AddressBookIndividual, resultModel),
            };

        }
        /// <summary>
        /// The generic type A is passed straight to the service and chooses the entry kind to
        /// export. SelectedIds and UserLanguage come from the parameters JSON, and the service
        /// reports its status by ref.
        /// </summary>
        private OperationExecutionResult ExportAddressBookIndividual<A>(string? parameters, string deviceId,
            IAddressBookIndividualController AddressBookIndividualService, OperationProgressUpdateCallback? operationProgressUpdateCallback)
        {
            var exportAddressBookIndividualParameters = !string.IsNullOrWhiteSpace(parameters) ?
                JsonHelpers.CreateFromJsonString<ExportAddressBookIndividualParameters>(parameters) : null;

            OperationStatusInfo status = 0;
            // The status starts at 0. The service overwrites it on failure, and any nonzero value
            // leads to the error result below.
            string result = cl.ExportAddressBookIndividual<A>(deviceId,
                exportAddressBookIndividualParameters!.SelectedIds, AddressBookIndividualService, exportAddressBookIndividualParameters.UserLanguage, ref status);

            logger.LogDebug($"Export departmental address book executed for device: {LogProtector.Hash(deviceId)}. Status: {status}. Result: {result}");

            if (status != 0)
            {
                return TaskResultHelper.GetErrorResult(SubOperationType.EXPORT_ADDRESS_BOOK_INDIVIDUAL, status, "Export Departmental Address Book failed");
            }

            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.ProcessingDataFinished });

            // On success, the export string from the service becomes the task's result payload
            // without further processing.
            return TaskResultHelper.GetOkResult(SubOperationType.EXPORT_ADDRESS_BOOK_INDIVIDUAL, result);

        }
        /// <summary>
        /// Reads the whole address book through the service and returns it serialized as JSON.
        /// Unlike add and submit, this path does not change the stored device status.
        /// </summary>
        private OperationExecutionResult GetAddressBook(string deviceId,
            IAddressBookIndividualController AddressBookIndividualService, OperationProgressUpdateCallback? operationProgressUpdateCallback)
        {
            OperationStatusInfo status = 0;
            VELRITIX.Utility.DomainModel.AddressBookIndividual.AddressBookIndividual AddressBookIndividual = cl.GetAddressBookIndividual(deviceId, AddressBookIndividualService, ref status);

            logger.LogDebug($"Departmental Address book retrieving executed for device: {LogProtector.Hash(deviceId)}. Status: {status}");

            // The status comes from the service by ref. Any nonzero value produces an error
            // result, and the returned model is not serialized.
            if (status != 0)
            {
                return TaskResultHelper.GetErrorResult(SubOperationType.GET_ADDRESS_BOOK_INDIVIDUAL, status, "Get Departmental Address Book failed");
            }

            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.ProcessingDataFinished });

            return TaskResultHelper.GetOkResult(SubOperationType.GET_ADDRESS_BOOK_INDIVIDUAL, JsonHelpers.Serialize(AddressBookIndividual));
        }

        /// <summary>
        /// The Requesting progress update is sent before the try block. Parsing, submitting and
        /// building the result all happen inside it, so any exception from these steps becomes a
        /// Failed result.
        /// </summary>
        private OperationExecutionResult SubmitAddressBook(string parameters, string deviceId,
            IAddressBookIndividualController AddressBookIndividualController, OperationProgressUpdateCallback? operationProgressUpdateCallback)
        {
            logger.LogDebug("Submitting Departmental address book for device: " + LogProtector.Hash(deviceId) + ". Items: " + parameters);

            operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Requesting });

            try
            {
                var AddressBookIndividualInfo = JsonHelpers.CreateFromJsonString<AddressBookIndividualSubmittingData>(parameters);

                AddressBookIndividualInfo.BackupIds();

                var resultModel = cl.SubmitAddressBookIndividual(deviceId, AddressBookIndividualInfo, AddressBookIndividualController, progress => UpdateOperationProgress(progress, operationProgressUpdateCallback));

                logger.LogDebug($"Departmental Address book submit executed for device: {LogProtector.Hash(deviceId)}. Status: {resultModel.OperationStatusInfo}");

                // A nonzero service status fails the task with ContinueTargetExecutionChain set
                // and still returns the service's detailed submit result.
                if (resultModel.OperationStatusInfo != 0)
                {
                    return new OperationExecutionResult()
                    {
                        Status = OperationExecutionStatus.Failed,
                        StatusInfo = resultModel.OperationStatusInfo,
                        ContinueTargetExecutionChain = true,
                        OperationOutputResult = cl.GetSubmitOperationResult(AddressBookIndividualInfo, resultModel),
                    };
                }

                operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.ProcessingDataFinished });

                IDeviceDataAccess deviceDA = IoC.Instance().Get<IDeviceDataAccess>();

                deviceDA.UpdateDeviceStatus(deviceId, DeviceStatus.Normal);

                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Successful,
                    StatusInfo = resultModel.OperationStatusInfo,
                    OperationOutputResult = cl.GetSubmitOperationResult(AddressBookIndividualInfo, resultModel),
                };
            }
            catch (Exception)
            {
                // This catch-all result has no OperationOutputResult, so the caller gets only the
                // generic Failed status and not the details of the exception.
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OperationStatusInfo.Failed,
                };
            }


        }

        /// <summary>
        /// Converts an int from the service into a progress update. Example: an int that matches a
        /// defined OperationProgressState member is cast and forwarded; any other int is dropped
        /// without a callback.
        /// </summary>
        private void UpdateOperationProgress(int progress, OperationProgressUpdateCallback? operationProgressUpdateCallback)
        {
            if (Enum.IsDefined(typeof(OperationProgressState), progress))
            {
                operationProgressUpdateCallback(new OperationProgressDetails { Progress = (OperationProgressState)progress });
            }
        }


    }
}
