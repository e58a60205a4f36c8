/*
 * Activates optional function kits on one device for a batch of activation requests and returns an
 * OperationExecutionResult with a sub-operation for each processed item. Activate keeps only the
 * requests for the device, checks the controller's preconditions and secured protocol, and logs
 * in. It then exchanges any product IDs for license keys through the remote license server,
 * activates each kit, and stores the license keys that activated successfully. If an activated kit
 * appears in the device's restart vector, RestartDevice runs and EstablishConnection polls the
 * device status until it is no longer offline or the attempts run out. The explicit
 * IWorkerServiceExtension members forward to the WorkerServiceExtension base.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.OptionalFunctionsController;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;
using VELRITIX.AccessDevice.OptionalFunctionsController.Data;
using VELRITIX.AccessDevice.OptionalFunctionsController.Exceptions;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.OptionalFunctions;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Worker.OptionalFunctions.Service.Abstract;
using VELRITIX.Worker.OptionalFunctions.Service.Helpers;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.License;
using OBROVIK.Utility.Common.License.Abstract;
using OBROVIK.Utility.Common.License.Converters;
using OBROVIK.Utility.Common.Security;
using VELRITIX.Utility.DomainModel.LicenseServer;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace VELRITIX.Worker.OptionalFunctions.Services
{
   /// <inheritdoc cref="IOptionalFunctionWorkerService" />
   public sealed class OptionalFunctionWorkerService : WorkerServiceExtension, IOptionalFunctionWorkerService, IWorkerServiceExtension
   {
      /// <summary>
      /// Number of status polls EstablishConnection makes after a restart. With the 5-second sleep
      /// before each poll, it waits at most about 11 × 5 = 55 seconds before returning false.
      /// </summary>
      private const int c_maxAttempsCountToIrestartDevice = 11;

      /// <summary>
      /// Specifies the timeout in seconds between attempts to find out the device status.
      /// </summary>
      private const int c_fosecondssDelayBetweenAttempts = 5;

      /// <summary>
      /// Device dictionary tag holding the option kits that require a device restart after activation.
      /// </summary>
      private const int c_optionalFunctionsToRestartTagId = 2147154;

      /// <summary>
      /// Maps an option kit type to the function code that is compared with the ActFnCode the
      /// license server reports for a product ID.
      /// </summary>
      private readonly BaseMapConverter<VELRITIX.Utility.DomainModel.Device.OptionalsFunctions.OptionalFunctionType, string> m_functionTypeToFunctioCodeConverter = new FunctionTypeToFunctionCodeConverter();
      /// <summary>
      /// Maps an option kit type to the string that is looked up in the device's restart vector.
      /// </summary>
      private readonly BaseMapConverter<VELRITIX.Utility.DomainModel.Device.OptionalsFunctions.OptionalFunctionType, string> m_functionTypeToOptionKitTypeConverter = new OptionKitTypeToStringConverter();
      private readonly FunctionNameToLocalizeStringConverter m_functionNameToLocalizStringConverter = new FunctionNameToLocalizeStringConverter();
      /// <summary>
      /// Resolved from the IoC container at field initialization, even when the injecting
      /// constructor is used. In this class it is read only to check GDPR acceptance before the
      /// license server is contacted.
      /// </summary>
      private readonly ISystemDataAccess m_systemDataAccess = IoC.Instance().Get<ISystemDataAccess>();

      private readonly IRemoteLicenseServer m_remoteLicenseServer;
      private readonly IDeviceDataAccess m_deviceDataAccess;
      private readonly ILogger<OptionalFunctionWorkerService> m_log;

      /// <summary>
      /// Resolves all three dependencies from the IoC container and chains to the injecting
      /// constructor.
      /// </summary>
      public OptionalFunctionWorkerService() : this(IoC.Instance().Get<IRemoteLicenseServer>(),
                                                    IoC.Instance().Get<IDeviceDataAccess>(),
                                                    IoC.Instance().Get<ILogger<OptionalFunctionWorkerService>>()) { }

      public OptionalFunctionWorkerService(IRemoteLicenseServer remoteLicenseServer, IDeviceDataAccess deviceDataAccess, ILogger<OptionalFunctionWorkerService> log)
      {
         m_remoteLicenseServer = remoteLicenseServer;
         m_deviceDataAccess = deviceDataAccess;
         m_log = log;
      }

      #region Public Method(s)

      /// <inheritdoc/>
      public OperationExecutionResult Activate(string deviceId, IOptionalFunctionsController optionalFunctionController,
                                               IDeviceController deviceController, IList<ActivationInfo> activationInfoModel)
      {
         m_log.LogDebug("Activate(" + LogProtector.Hash(deviceId) + ", optionalFunctionController, deviceController, activationInfoModel) started");

         // Set once a successfully activated kit is found in the restart vector. It triggers
         // RestartDevice after the loop and makes the finally block skip Logout.
         bool b_isConnectionTerminated = false;
         // This default result has Info status, an empty JSON output and
         // ContinueTargetExecutionChain set to true. It is returned with its added sub-operations
         // unless an early exit or a catch block replaces it.
         OperationExecutionResult operationResult = new()
         {
            Status = OperationExecutionStatus.Info,
            OperationOutputResult = new OperationDetailedJSONResult(),
            ContinueTargetExecutionChain = true
         };

         // Stays Unknown when no request matches the device, and in that case Unknown is passed to
         // every error result built below.
         SubOperationType subOperation = SubOperationType.Unknown;
         // Read outside the try block, so its IP address is available to the log lines in the
         // catch blocks. An exception thrown here propagates to the caller.
         VELRITIX.Utility.DomainModel.Device.DeviceAdaptorParams adaptorParams = GetAddaptorsParams(deviceId);
         List<ActivationInfo> activationModels = [];

         try
         {
            ResultObject preconditionResult = new();

            // Only requests whose DeviceId equals deviceId under an ordinal, case-sensitive
            // comparison are processed. Other entries in the batch are ignored.
            activationModels = [.. activationInfoModel.Where(activationModel => string.CompareOrdinal(deviceId, activationModel.DeviceId) == 0)];

            if (activationModels.Any())
            {
               ActivationInfo activationInfo = activationModels.First();

               // The sub-operation type comes from the first matching request only, so a batch
               // that mixes types is reported under the first item's type.
               subOperation = Util.GetSubOperationTypeByLicenseKey(deviceId, activationInfo.Type, activationInfo.KeyOrProductId);
            }

            try
            {
               // Only OptionalFunctionException is caught here and reported as
               // DeviceCommunicationProblem. Other exceptions go to the outer catch and become an
               // unknown error.
               preconditionResult = optionalFunctionController.CheckPreconditions();
            }
            catch (OptionalFunctionException e)
            {
               m_log.LogError($"Activate({LogProtector.Hash(deviceId)}) has failed during checking preconditions, IP={adaptorParams.IpAddress}. Exception: {e}");

               operationResult = Util.GetExecutionOperationResult(subOperation, activationModels, OperationStatusInfo.DeviceCommunicationProblem,
                                                                  "Device connection problems occured during optional function activation", false);

               // The outer finally still runs on this return and calls Logout, because no restart
               // has been flagged. Logout errors there are only logged.
               return operationResult;
            }

            if (!preconditionResult.IsSuccess)
            {
               m_log.LogError("Activate() has failed. Preconditions are false deviceId=" + LogProtector.Hash(deviceId) + ", IP=" + adaptorParams.IpAddress);

               // The reason code in the failed precondition result becomes the status reported for
               // all matching requests.
               OperationStatusInfo status = OptionalFunctionUtility.GetLocalizedStringReasonByCode(preconditionResult);

               operationResult = Util.GetExecutionOperationResult(subOperation, activationModels, status, "Activate preconditions are false", false);

               return operationResult;
            }

            // WSD over SSL must be enabled before Login. Otherwise the whole batch fails with
            // WSDSecuritySSLNotEnabled.
            if (!optionalFunctionController.IsSecuredProtocolEnabled())
            {
               m_log.LogError($"Activate({LogProtector.Hash(deviceId)}) has failed. IsSecuredProtocolEnabled is false, IP={adaptorParams.IpAddress}");

               operationResult = Util.GetExecutionOperationResult(subOperation, activationModels, OperationStatusInfo.WSDSecuritySSLNotEnabled,
                                                                  "WSD over SSL is not enabled", false);

               return operationResult;
            }

            // Read before Login. If this is null, no kit can trigger a restart, because of the
            // null check in the loop.
            ArrayList? shouldRestartFunctionVector = deviceController.GetVectorValue(c_optionalFunctionsToRestartTagId, m_log);

            optionalFunctionController.Login();

            List<ActivationInfo> result = [];

            OBROVIK.Utility.Common.License.Converters.IssueLicenseKeyIssueFlagConverter issueLicenseKeyIssueFlagConverter = new OBROVIK.Utility.Common.License.Converters.IssueLicenseKeyIssueFlagConverter();
            LicenseInformationIssueFlagConverter licenseInformationIssueFlagConverter = new OBROVIK.Utility.Common.License.Converters.LicenseInformationIssueFlagConverter();

            // SingleOrDefault throws when more than one entry comes back, and the outer catch then
            // reports an unknown error.
            VELRITIX.Utility.DomainModel.Device.DeviceBaseInfoLight? deviceBaseInfoModel = m_deviceDataAccess.GetDeviceBaseInfoLight(new[] { deviceId }).SingleOrDefault();

            foreach (ActivationInfo activationModel in activationModels)
            {
               // A product ID has to be exchanged for a license key before activation. Items that
               // already carry a license key skip this block.
               if (LicenseUtils.IsProductId(activationModel.KeyOrProductId))
               {
                  // GDPR acceptance is checked for each item. A rejected item is marked
                  // GdprNotAccepted and skipped, and the remaining items still run.
                  if (!m_systemDataAccess.GetSystemInformation().GdprAccepted)
                  {
                     Util.AddSubOperation(operationResult, activationModel, OperationStatusInfo.GdprNotAccepted, "GDPR policy is not accepted");

                     continue;
                  }

                  try
                  {
                     GetInformationModel getProductInformation = m_remoteLicenseServer.GetProductInformation(activationModel.KeyOrProductId);

                     string deviceActFnCode = m_functionTypeToFunctioCodeConverter.GetValue(activationModel.Type);

                     // A failed lookup fails the whole batch. The issue flag is converted to a
                     // status for all matching requests, and later items are not attempted. Kits
                     // already activated earlier in the loop are not stored, because this return
                     // comes before InsertOrUpdateOptionalFunctionsActivationInfo.
                     if (!getProductInformation.Success)
                     {
                        m_log.LogError($"Activate({LogProtector.Hash(deviceId)}) has failed to get information from product ID. License server returned {getProductInformation.IssueFlag} issue flag.");

                        operationResult = Util.GetExecutionOperationResult(subOperation, activationModels, licenseInformationIssueFlagConverter.GetValue(getProductInformation.IssueFlag), $"License server error. Issue flag {getProductInformation.IssueFlag}", true);

                        return operationResult;
                     }

                     // The product has to unlock exactly the requested function. If the requested
                     // type converts to one code but the server reports another, the batch fails
                     // with ActFnCode.
                     if (string.CompareOrdinal(deviceActFnCode, getProductInformation.ActFnCode) != 0)
                     {
                        m_log.LogError($"Activate({LogProtector.Hash(deviceId)}) has failed for {activationModel.Type} function type." +
                                       $" The optional function code obtained from Product ID does not match the optional function ID.");

                        operationResult = Util.GetExecutionOperationResult(subOperation, activationModels, OperationStatusInfo.ActFnCode,
                                                                           $"Product ID can not be used to activate {deviceActFnCode} optional function.", true);

                        return operationResult;
                     }

                     // On success, the issued key overwrites KeyOrProductId in the caller's
                     // request object. The activation and the stored record below therefore use
                     // the key, not the product ID.
                     LicenseInformationModel issueLicenseKeyByProductId = m_remoteLicenseServer.IssueLicenseKey(deviceBaseInfoModel.SerialNumber, activationModel.KeyOrProductId);

                     if (issueLicenseKeyByProductId.Success)
                     {
                        activationModel.KeyOrProductId = issueLicenseKeyByProductId.LicenseKey;
                     }
                     else
                     {
                        // Unlike a failed lookup, a failed key issuance only marks this item, and
                        // the loop continues with the next one.
                        m_log.LogError($"Activate({LogProtector.Hash(deviceId)}) has failed to issue license key by product ID. License server returned {issueLicenseKeyByProductId.IssueFlag} issue flag.");

                        Util.AddSubOperation(operationResult, activationModel, issueLicenseKeyIssueFlagConverter.GetValue(issueLicenseKeyByProductId.IssueFlag), $"Error during issuing a license key from license server by product ID. Issue flag {issueLicenseKeyByProductId.IssueFlag}");

                        continue;
                     }
                  }
                  catch (Exception e)
                  {
                     // Any exception in the product ID path, including one from the license server
                     // calls, ends the batch with UnsuccessGetProductInformation.
                     m_log.LogError($"Activate({LogProtector.Hash(deviceId)}) has failed. Exception: {e}");

                     operationResult = Util.GetExecutionOperationResult(subOperation, activationModels, OperationStatusInfo.UnsuccessGetProductInformation,
                                                                        "Unexpected error during generation the license key by product ID.", false);

                     return operationResult;
                  }
               }

               // ActivateOptionKit converts controller exceptions into a status, so a failing kit
               // is recorded as a sub-operation and does not abort the loop.
               OperationStatusInfo operationStatus = ActivateOptionKit(optionalFunctionController, activationModel.Type, activationModel.KeyOrProductId);

               Util.AddSubOperation(operationResult, activationModel, operationStatus);

               // Status is read from this item alone, so an earlier failed sub-operation does not
               // keep later successful kits from being stored or checked for restart.
               if (operationStatus == OperationStatusInfo.Successfully)
               {
                  // Only license keys are stored, with dashes removed first. For example, "AB-CD"
                  // is stored as "ABCD". The stripped value is also written back into the request
                  // object.
                  if (LicenseUtils.IsLiceseKey(activationModel.KeyOrProductId))
                  {
                     activationModel.KeyOrProductId = OptionalFunctionUtility.Replace(activationModel.KeyOrProductId, "-", string.Empty);
                     result.Add(activationModel);
                  }

                  // Once a restart is pending, no further lookups happen. A single restart covers
                  // every kit activated in this call.
                  if (!b_isConnectionTerminated)
                  {
                     string optionKitType = m_functionTypeToOptionKitTypeConverter.GetValue(activationModel.Type);

                     if (shouldRestartFunctionVector != null && shouldRestartFunctionVector.Contains(optionKitType))
                     {
                        b_isConnectionTerminated = true;
                     }
                  }
               }
            }

            // Runs after the loop and before any restart attempt, so the successful activations
            // are recorded even if the restart or the reconnection fails.
            m_deviceDataAccess.InsertOrUpdateOptionalFunctionsActivationInfo(deviceId, result);

            if (b_isConnectionTerminated)
            {
               // The returned bool is not used, so the restart or reconnection outcome only
               // appears in the log and does not change operationResult.
               RestartDevice(optionalFunctionController, deviceId, adaptorParams.IpAddress);
            }
         }
         catch (OptionalFunctionException e)
         {
            m_log.LogError($"Activate({LogProtector.Hash(deviceId)}) has failed. IP={adaptorParams.IpAddress}. Exception: {e}");
            // The exception is converted to a localized status that is applied to all matching
            // requests.
            operationResult = Util.GetExecutionOperationResult(subOperation, activationModels, OptionalFunctionUtility.LocolizeException(e), "OptionalFunctionException throws", false);
         }
         catch (Exception e)
         {
            m_log.LogError($"Activate({LogProtector.Hash(deviceId)}) has failed. IP={adaptorParams.IpAddress}. Exception: {e}");
            operationResult = TaskResultHelper.GetUnknownError(subOperation, e.Message, true);
            // GetUnknownError's setting is overridden so the target execution chain continues
            // after an unexpected exception.
            operationResult.ContinueTargetExecutionChain = true;
         }
         finally
         {
            try
            {
               // Logout is skipped after a restart was triggered. Logout exceptions are logged and
               // swallowed, so they never replace operationResult.
               if (!b_isConnectionTerminated)
               {
                  optionalFunctionController.Logout();
               }
            }
            catch (Exception e)
            {
               m_log.LogError($"Activate() has failed during logout. Exception: {e}");
            }

            m_log.LogDebug($"Activate({LogProtector.Hash(deviceId)}, optionalFunctionController, deviceController, activationModel) returned {operationResult}");
         }

         return operationResult;
      }

      #endregion Public Method(s)

      #region Private Method(s)

      /// <summary>
      /// Runs one controller activation and returns a status. Both catch blocks turn exceptions
      /// into a status instead of rethrowing, so the caller's loop continues.
      /// </summary>
      private OperationStatusInfo ActivateOptionKit(IOptionalFunctionsController optionalFunctionController, VELRITIX.Utility.DomainModel.Device.OptionalsFunctions.OptionalFunctionType optionKitType, string licenseKey)
      {
         try
         {
            ResultObject activateResult = optionalFunctionController.ActivateOptionKit(optionKitType, licenseKey);

            _ = activateResult.Result;

            // The status is derived from the controller's Reason code, not from its Result value.
            return OptionalFunctionUtility.GetLocalizedStringReasonByCode(activateResult.Reason);
         }
         catch (OptionalFunctionException e)
         {
            m_log.LogError($"ActivateOptionalKit(controller, {optionKitType}, licenseKey) has failed. Exception: {e}");
            return OptionalFunctionUtility.LocolizeException(e);
         }
         catch (Exception e)
         {
            m_log.LogError($"ActivateOptionalKit(controller, {optionKitType}, licenseKey) has failed. Exception: {e}");
            return OperationStatusInfo.Exception;
         }
      }

      /// <summary>
      /// Returns true only if the controller reports Result.Success for the restart and
      /// EstablishConnection then sees the device as not offline. An exception from the restart
      /// call gives false without any polling.
      /// </summary>
      private bool RestartDevice(IOptionalFunctionsController optionalFunctionController, string deviceId, string ip)
      {
         m_log.LogDebug($"DeviceRestart(controller, {LogProtector.Hash(deviceId)}, {ip}) started");
         bool success = true;

         try
         {
            ResultObject deviceRestartResult = optionalFunctionController.RestartDevice();

            success = deviceRestartResult.Result == Result.Success;

            m_log.LogDebug("DeviceRestart is started deviceId: {0}, ip: {1}, result: {2}, reason {3}", LogProtector.Hash(deviceId), ip, deviceRestartResult.Result, deviceRestartResult.Reason);
         }
         catch (Exception e)
         {
            success = false;
            m_log.LogError($"DeviceRestart(controller, {LogProtector.Hash(deviceId)}, {ip}) has failed. Exception: {e}");
         }
         finally
         {
            // Reconnection polling runs only after a restart command that succeeded. Because it
            // sits in finally, it also follows the logging step in the try block.
            if (success)
            {
               success = EstablishConnection(optionalFunctionController);
            }
         }

         m_log.LogDebug($"DeviceRestart(controller, {LogProtector.Hash(deviceId)}, {ip}) returned {success}");

         return success;
      }

      /// <summary>
      /// Polls the device status up to c_maxAttempsCountToIrestartDevice times. It returns true at
      /// the first status that is not offline, and false when all attempts are used.
      /// </summary>
      private bool EstablishConnection(IOptionalFunctionsController optionalFunctionController)
      {
         m_log.LogDebug("EstablishConnection() started");

         bool result = false;

         for (int i = 0; i < OptionalFunctionWorkerService.c_maxAttempsCountToIrestartDevice; i++)
         {
            try
            {
               // The sleep comes before every poll, including the first, so the first status read
               // happens 5 seconds after the restart call. It blocks the calling thread for the
               // whole wait.
               Thread.Sleep(TimeSpan.FromSeconds(OptionalFunctionWorkerService.c_fosecondssDelayBetweenAttempts));
               var deviceStatus = optionalFunctionController.GetDeviceStatus();

               // Any status other than offline counts as reconnected. An exception from
               // GetDeviceStatus is swallowed below and counts as a failed attempt.
               if (DeviceStatusConstant.IsStatusOffline(deviceStatus) == false)
               {
                  result = true;

                  break;
               }
            }
            catch (Exception)
            { }
         }

         m_log.LogDebug($"EstablishConnection() returned {result}");

         return result;
      }

      /// <summary>
      /// Explicit interface members forward to the WorkerServiceExtension base, so callers using
      /// IWorkerServiceExtension get the base behavior.
      /// </summary>
      DeviceAdaptorParams IWorkerServiceExtension.GetAddaptorsParams(string deviceId) { return base.GetAddaptorsParams(deviceId); }
      bool IWorkerServiceExtension.IsDeviceDeleted(string deviceId) { return base.IsDeviceDeleted(deviceId); }
      void IWorkerServiceExtension.UpdateDeviceStatus(string deviceId, DeviceStatus newStatus) { base.UpdateDeviceStatus(deviceId, newStatus); }
      void IWorkerServiceExtension.UpdateDeviceStatus(string deviceId, DeviceStatus newStatus, out DeviceStatus prevStatus, out DeviceStatus actualStatus, OfflineReason reason = default) { base.UpdateDeviceStatus(deviceId, newStatus, out prevStatus, out actualStatus, reason); }
      /// <summary>
      /// This interface method calls the base restart with adaptor data and a restart mode. It is
      /// separate from the private RestartDevice above, which restarts the device through the
      /// optional functions controller.
      /// </summary>
      bool IWorkerServiceExtension.RestartDevice(DeviceAdaptorParams adaptorAccessData, DeviceSettingsRestartMode deviceSettingsRestartMode) { return base.RestartDevice(adaptorAccessData, deviceSettingsRestartMode); }
      DeviceInfo IWorkerServiceExtension.GetDeviceInfo(string deviceId) { return base.GetDeviceInfo(deviceId); }
      void IWorkerServiceExtension.ResetWifiDirectPass(DeviceAdaptorParams adaptorAccessData) { base.ResetWifiDirectPass(adaptorAccessData); }

      #endregion Private Method(s)
   }
}
