/*
 * Runs address book tasks against a single device. It first checks the target id, loads the
 * device's adaptor parameters and checks that the device is connected. It then prepares SOAP
 * parameters carrying the firmware and request versions and obtains a model-specific address book
 * controller. Finally it dispatches on the operation type to add, export, get or submit handlers.
 * Each check that fails returns an error OperationExecutionResult straight away. The handlers hand
 * the device work and the building of result payloads to the injected worker service and report
 * progress through the caller's callback.
 */
using VELRITIX.AccessDevice.AddressBookController;
using VELRITIX.AccessDevice.AddressBookController.Exceptions;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Worker.AddressBook.Services;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Diagnostics;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OperationType = OBROVIK.Utility.DomainModel.Service.OperationType;

namespace VELRITIX.Worker.AddressBook.Controllers
{
    /// <summary>
    /// Base controller with operation handling logic
    /// </summary>
    public abstract class AddressBookWorkerController<T>
        : WorkerDependendController<T>
        where T : AddressBookWorkerController<T>
    {
        /// <summary>
        /// Injected service that supplies device adaptor parameters, performs every address book
        /// operation and builds the output payloads for results.
        /// </summary>
        private readonly IAddressBookWorkerService _addressBookWorkerService;

        /// <summary>
        /// T is the concrete derived controller, constrained to this base type, so the logger is
        /// typed to that subclass.
        /// </summary>
        protected AddressBookWorkerController(IRequestContainer requestContainer, IAddressBookWorkerService addressBookWorkerService, ILogger<T> logger)
            : base(requestContainer, logger)
        {
            _addressBookWorkerService = addressBookWorkerService;
        }

        /// <summary>
        /// Execute requested operations defined in operationDetails
        /// </summary>
        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            var operationType = operationDetails.OperationType;
            var parameters = operationDetails.Parameters;
            // The timer covers the whole request, but its elapsed time is only logged when a
            // handler is dispatched, not on the early error returns.
            var sw = new Stopwatch();
            sw.Start();
            logger.LogDebug("ExecuteRequestedOperation() OperationType={0}; Target={1}; TargetType={2}, StartTime={3}",
                    operationDetails.OperationType, operationDetails.Target, operationDetails.TargetType, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            var deviceId = operationDetails.Target;
            // A null or empty target gives INVALID_PARAMETERS with IgnoreRetrySettings set; a
            // whitespace-only id is not caught here and continues to the device lookup.
            if (deviceId == null || deviceId.Equals(string.Empty))
            {
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Error,
                    StatusInfo = OperationStatusInfo.INVALID_PARAMETERS,
                    IgnoreRetrySettings = true,
                    OperationOutputResult = _addressBookWorkerService.GetOperationResult(parameters, OperationStatusInfo.INVALID_PARAMETERS, OperationStatus.Error)
                };
            }

            // Resolved from the IoC container rather than injected; in this method it is only used
            // to mark the device Offline.
            var devicesDataAccess = IoC.Instance().Get<IDeviceDataAccess>();

            var devParams = _addressBookWorkerService.GetAddaptorsParams(deviceId);
            var adaptorParams = new AdaptorParams(devParams);
            // This controller is used only for the connection probe; address book work goes
            // through the separate controller created below.
            var controller = DeviceController.GetController(devParams);

            // Stays false, and the device is treated as not connected without probing, unless
            // DeviceIdentifier.IsSameDevice(devParams, null) returns true.
            bool isDeviceConnected = false;

            if (DeviceIdentifier.IsSameDevice(devParams, null))
            {
                isDeviceConnected = controller.IsDeviceConnected(logger);
            }

            if (!isDeviceConnected)
            {
                logger.LogWarning("ExecuteRequestedOperation ip=<{0}>, device is not connected", devParams.IpAddress);
                // The stored device status is set to Offline before NOT_CONNECTED is returned;
                // this result does not set IgnoreRetrySettings.
                devicesDataAccess.UpdateDeviceStatus(deviceId, DeviceStatus.Offline);
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Error,
                    StatusInfo = OperationStatusInfo.NOT_CONNECTED,
                    OperationOutputResult = _addressBookWorkerService.GetOperationResult(parameters, OperationStatusInfo.NOT_CONNECTED, OperationStatus.Error)
                };
            }

            // Runs before the controller is chosen so that the address book request version
            // fetched over SOAP is already on the parameters GetNecessaryController receives.
            adaptorParams.AdaptorSoapParams = GetSoapParamsForFwVersionRequest(devParams.BaseModelName, adaptorParams.AdaptorSoapParams);
            // Keeps only the last 7 characters of the firmware version, or the whole value when it
            // is shorter or missing.
            var firmwareVersion = devParams.SystemFirmwareVersion;
            // For example, a 10-character value "0123456789" becomes Substring(3), "3456789"; a
            // null value makes the comparison false and stays null.
            adaptorParams.AdaptorSoapParams.VersionSystem = firmwareVersion?.Length > 7 ? firmwareVersion.Substring(firmwareVersion.Length - 7) : firmwareVersion;

            // Remains GENERAL_ERROR when GetNecessaryController returns null without throwing one
            // of the two caught exception types.
            var lastStatusInfo = OperationStatusInfo.GENERAL_ERROR;
            IDeviceAddressBookController addressBookController = null;
            try
            {
                // Only AddressBookControllerException and DeviceControllerException are caught;
                // any other exception escapes this method.
                addressBookController = DeviceAddressBookController.GetNecessaryController(devParams, adaptorParams);
            }
            catch (AddressBookControllerException ex)
            {
                logger.LogDebug("Exception caught while initializing AddressBook Controller {0}", ex.Message);
                logger.LogDebug(ex.StackTrace);
                // The exception carries its own status, which becomes the error status of the
                // result returned below.
                lastStatusInfo = ex.StatusInfo;
            }
            catch(DeviceControllerException ex)
            {
                logger.LogDebug("Exception caught while initializing AddressBook Controller {0}", ex.Message);
                logger.LogDebug(ex.StackTrace);

                // Exact, case-sensitive comparison with the message text; any other
                // DeviceControllerException message maps to NOT_SUPPORTED.
                if (ex.Message == "WSD Connection error")
                {
                    lastStatusInfo = OperationStatusInfo.DEVICE_NOT_WINDOWS_OS;
                }
                else
                {
                    lastStatusInfo = OperationStatusInfo.NOT_SUPPORTED;
                }
            }
            if (addressBookController == null)
            {
                logger.LogDebug("AddressBook controller wasn`t initiated for device " + LogProtector.Hash(deviceId));
                // Unlike the invalid-id and not-connected results, this error sets
                // ContinueTargetExecutionChain.
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Error,
                    StatusInfo = lastStatusInfo,
                    ContinueTargetExecutionChain = true,
                    OperationOutputResult = _addressBookWorkerService.GetOperationResult(parameters, lastStatusInfo, OperationStatus.Error)
                };
            }
            OperationExecutionResult operationResult;
            // All three export cases share one generic handler and differ only in the value type
            // passed to the service.
            switch (operationType)
            {
                case OperationType.AddressBookAdd:
                    operationResult = AddAddressBookOperationExecute(parameters, deviceId, addressBookController, operationProgressUpdateCallback);
                    break;
                case OperationType.AddressBookExportPersonal:
                    operationResult = ExportAddressBookOperationExecute<PersonalAddressValue>(parameters, deviceId, addressBookController, operationProgressUpdateCallback);
                    break;
                case OperationType.AddressBookExportGroup:
                    operationResult = ExportAddressBookOperationExecute<GroupAddressValue>(parameters, deviceId, addressBookController, operationProgressUpdateCallback);
                    break;
                case OperationType.AddressBookExportOneTouchKey:
                    operationResult = ExportAddressBookOperationExecute<OneTouchKeyValue>(parameters, deviceId, addressBookController, operationProgressUpdateCallback);
                    break;
                case OperationType.AddressBookGet:
                    operationResult = GetAddressBookOperationExecute(deviceId, addressBookController, operationProgressUpdateCallback);
                    break;
                case OperationType.AddressBookSubmit:
                    operationResult = SubmitAddressBookOperationExecute(parameters, deviceId, addressBookController, operationProgressUpdateCallback);
                    break;
                // An unknown operation type is returned with IgnoreRetrySettings, like the
                // empty-id case, and skips the timing log.
                default:
                    logger.LogDebug($"No matching operation type found for OperationType = {operationDetails.OperationType}");
                    return new OperationExecutionResult
                    {
                        Status = OperationExecutionStatus.Error,
                        StatusInfo = OperationStatusInfo.NOT_SUPPORTED_OPERATION_TYPE,
                        IgnoreRetrySettings = true,
                        OperationOutputResult = _addressBookWorkerService.GetOperationResult(parameters, OperationStatusInfo.NOT_SUPPORTED_OPERATION_TYPE, OperationStatus.Error)
                    };
            }
            sw.Stop();
            logger.LogDebug($"ExecuteRequestedOperation device properties operation={operationDetails.OperationType}, time={sw.Elapsed.TotalSeconds}");
            return operationResult;
        }

        #region Address book operations execute

        private OperationExecutionResult AddAddressBookOperationExecute(string parameters, string deviceId, IDeviceAddressBookController addressBookController, OperationProgressUpdateCallback progressUpdateCallback)
        {
            // The raw JSON parameters are written to the debug log in full, while the device id is
            // hashed.
            logger.LogDebug($"Adding items for device: {LogProtector.Hash(deviceId)}. Items: {parameters}");
            // A null result or a missing AddressBook section leads to the ERROR_DATA result below,
            // whose detail map is keyed by the property name "AddressBook".
            var addressBookInfo = JsonHelpers.CreateFromJsonString<AddressBookConfigurationInfo>(parameters);

            if (addressBookInfo?.AddressBook == null)
            {
                return new OperationExecutionResult
                {
                    ContinueTargetExecutionChain = true,
                    Status = OperationExecutionStatus.Error,
                    StatusInfo = OperationStatusInfo.ERROR_DATA,
                    OperationOutputResult = new OperationDetailedJSONResult
                    {
                        AdditionalParams = new Dictionary<string, string>
                        {
                            { nameof(AddressBookConfigurationInfo.AddressBook), $"Address book info is null for device: {LogProtector.Hash(deviceId)}" }
                        }
                    }
                };
            }

            progressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.OperationStarted });
            // Called on the parsed book before the service sees it; the same object is later
            // passed to GetAddItemsOperationResult for both the error and the success result.
            addressBookInfo.AddressBook.BackupIds();
            // The service reports progress as plain ints; the lambda passes them through
            // UpdateOperationProgress, which drops values outside OperationProgressState.
            var resultInfo = _addressBookWorkerService.AddItems(deviceId, addressBookInfo, addressBookController, v => UpdateOperationProgress(v, progressUpdateCallback));
            logger.LogDebug($"Adding items executed for device: {LogProtector.Hash(deviceId)}. Status: {resultInfo.OperationStatusInfo}");

            // Any status other than OK is an error, so OperationCompleted is not reported and the
            // stored device status is left unchanged.
            if (resultInfo.OperationStatusInfo != OperationStatusInfo.OK)
            {
                return new OperationExecutionResult
                {
                    ContinueTargetExecutionChain = true,
                    Status = OperationExecutionStatus.Error,
                    StatusInfo = resultInfo.OperationStatusInfo,
                    OperationOutputResult = _addressBookWorkerService.GetAddItemsOperationResult(addressBookInfo.AddressBook, resultInfo)
                };
            }

            progressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.OperationCompleted });
            var devicesDataAccess = IoC.Instance().Get<IDeviceDataAccess>();
            // The device is marked Online only after a fully successful add.
            devicesDataAccess.UpdateDeviceStatus(deviceId, DeviceStatus.Online);
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Success,
                StatusInfo = resultInfo.OperationStatusInfo,
                OperationOutputResult = _addressBookWorkerService.GetAddItemsOperationResult(addressBookInfo.AddressBook, resultInfo)
            };
        }

        /// <summary>
        /// The method's own T (PersonalAddressValue, GroupAddressValue or OneTouchKeyValue) hides
        /// the class's T and selects which kind of entry the service exports.
        /// </summary>
        private OperationExecutionResult ExportAddressBookOperationExecute<T>(string parameters, string deviceId, IDeviceAddressBookController addressBookController, OperationProgressUpdateCallback progressUpdateCallback)
        {
            // Parameters are optional: blank or whitespace input means no id filter and a null
            // user language.
            var exportParams = !string.IsNullOrWhiteSpace(parameters)
                ? JsonHelpers.CreateFromJsonString<ExportAddressBookParameters>(parameters)
                : null;

            // An empty list is treated like a missing one, so null selects no filter; duplicates
            // collapse, so [3, 3, 5] becomes {3, 5}.
            HashSet<int> selectedIds = exportParams?.SelectedIds != null && exportParams.SelectedIds.Count > 0
                ? new HashSet<int>(exportParams.SelectedIds)
                : null;

            // Starts at OK and is passed by ref; the service sets another value on failure, which
            // is the only failure signal checked here.
            var statusInfo = OperationStatusInfo.OK;
            string result = _addressBookWorkerService.ExportAddressBook<T>(deviceId, selectedIds, addressBookController, exportParams?.UserLanguage, ref statusInfo);
            logger.LogDebug($"Export address book executed for device: {LogProtector.Hash(deviceId)}. Status: {statusInfo}. Result: {result}");

            if (statusInfo != OperationStatusInfo.OK)
            {
                // Export and get report only OperationCompleted, never OperationStarted, and leave
                // the stored device status unchanged.
                return TaskResultHelper.GetErrorResult(SubOperationType.AddressBookExport, statusInfo, "Export Address Book failed");
            }

            progressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.OperationCompleted });
            // The exported string from the service is returned unchanged as the result payload.
            return TaskResultHelper.GetOkResult(SubOperationType.AddressBookExport, result);
        }

        private OperationExecutionResult GetAddressBookOperationExecute(string deviceId, IDeviceAddressBookController addressBookController, OperationProgressUpdateCallback progressUpdateCallback)
        {
            var statusInfo = OperationStatusInfo.OK;
            // Fully qualified because the simple name AddressBook would bind to the enclosing
            // VELRITIX.Worker.AddressBook namespace.
            VELRITIX.Utility.DomainModel.AddressBook.AddressBook result = _addressBookWorkerService.GetAddressBook(deviceId, addressBookController, ref statusInfo);
            logger.LogDebug($"Address book retrieving executed for device: {LogProtector.Hash(deviceId)}. Status: {statusInfo}");

            if (statusInfo != OperationStatusInfo.OK)
            {
                return TaskResultHelper.GetErrorResult(SubOperationType.AddressBookGet, statusInfo, "Get Address Book failed");
            }

            progressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.OperationCompleted });
            // The retrieved book is serialized to JSON here, whereas export returns the service's
            // string as is.
            return TaskResultHelper.GetOkResult(SubOperationType.AddressBookGet, JsonHelpers.Serialize(result));
        }

        /// <summary>
        /// The JSON is parsed before progress is reported as started; if parameters cannot be
        /// parsed, an error result is returned.
        /// </summary>
        private OperationExecutionResult SubmitAddressBookOperationExecute(string parameters, string deviceId, IDeviceAddressBookController addressBookController, OperationProgressUpdateCallback progressUpdateCallback)
        {
            logger.LogDebug($"Submitting address book for device: {LogProtector.Hash(deviceId)}. Items: {parameters}");

            var addressBook = JsonHelpers.CreateFromJsonString<AddressBookSubmittingData>(parameters);
            // Only a null parse result is rejected; the content of the submitted data is not
            // checked here.
            if (addressBook == null)
            {
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Error,
                    StatusInfo = OperationStatusInfo.ERROR_DATA,
                    ContinueTargetExecutionChain = true,
                    OperationOutputResult = _addressBookWorkerService.GetOperationResult(parameters, OperationStatusInfo.ERROR_DATA, OperationStatus.Error)
                };
            }

            progressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.OperationStarted });
            // As with add, called before the service runs; the same object is later used to build
            // the submit result payload.
            addressBook.BackupIds();

            // Submit uses the same progress adapter and status handling as add, but a different
            // service call and result builder.
            var resultInfo = _addressBookWorkerService.SubmitAddressBook(deviceId, addressBook, addressBookController, v => UpdateOperationProgress(v, progressUpdateCallback));
            logger.LogDebug($"Address book submit executed for device: {LogProtector.Hash(deviceId)}. Status: {resultInfo.OperationStatusInfo}");

            if (resultInfo.OperationStatusInfo != OperationStatusInfo.OK)
            {
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Error,
                    StatusInfo = resultInfo.OperationStatusInfo,
                    ContinueTargetExecutionChain = true,
                    OperationOutputResult = _addressBookWorkerService.GetSubmitOperationResult(addressBook, resultInfo)
                };
            }

            progressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.OperationCompleted });
            var devicesDataAccess = IoC.Instance().Get<IDeviceDataAccess>();
            // Only a successful submit marks the device Online.
            devicesDataAccess.UpdateDeviceStatus(deviceId, DeviceStatus.Online);
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Success,
                StatusInfo = resultInfo.OperationStatusInfo,
                OperationOutputResult = _addressBookWorkerService.GetSubmitOperationResult(addressBook, resultInfo)
            };
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Send soap request to retrieve full device firmware version specific to model
        /// </summary>
        private SoapParams GetSoapParamsForFwVersionRequest(string modelName, SoapParams soapParams)
        {
            // When SOAP is not in use, the parameters are returned unchanged without contacting
            // the device.
            if (soapParams.IsUseSoap)
            {
                // A controller chosen by base model name alone, separate from those built from the
                // full device parameters.
                IDeviceController controller = DeviceController.GetController(modelName);
                // The numeric property id is passed as it stands; the cast expects the returned
                // object to be a RequestResult.
                var res = (RequestResult)controller.GetProperty(2108154);

                if (res != null && res.VectorValue != null && res.VectorValue.Count > 0)
                {
                    // Only the first vector element is used, as the address book request version;
                    // a null result or an empty vector leaves the version unset.
                    soapParams.SetRequestVersion(SoapParams.FeatureList.AddressBook, (string)res.VectorValue[0]);
                }
            }

            // The same object that was passed in is returned, possibly with the address book
            // request version set on it.
            return soapParams;
        }

        private void UpdateOperationProgress(int newProgress, OperationProgressUpdateCallback progressUpdateCallback)
        {
            // Progress ints that do not match a defined OperationProgressState value are ignored
            // rather than forwarded to the callback.
            if (System.Enum.IsDefined(typeof(OperationProgressState), newProgress))
            {
                progressUpdateCallback(new OperationProgressDetails { Progress = (OperationProgressState)newProgress });
            }
        }

        #endregion
    }
}
