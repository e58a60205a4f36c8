/*
 * Runs job-accounting operations against a single device, taking the device ID from the
 * operation's target and the operation kind from its type. ExecuteRequestedOperation first
 * validates the target and loads the device's adaptor parameters, then checks that the device is
 * connected and builds an account controller (both skipped for a "dont_manage" update). It then
 * dispatches to one Process* method or to a file-export call on the injected worker service. The
 * Process* methods report progress through the callback, carry a status value through the service
 * calls by ref, and turn it into an OperationExecutionResult. The _processDeviceAccountsOperation
 * field is set by the ManageAccountDevice branch and read by ProcessDeviceAccounts to choose how
 * its output is built.
 */
using VELRITIX.AccessDevice.AccountController;
using VELRITIX.AccessDevice.AccountController.Exceptions;
using VELRITIX.AccessDevice.AccountController.ModelHandling;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Polling;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.JobAccounting;
using VELRITIX.Utility.DomainModel.JobAccounting.Data;
using VELRITIX.Utility.DomainModel.JobAccounting.Params;
using VELRITIX.Utility.DomainModel.JobAccounting.Values;
using VELRITIX.Worker.JobAccounting.Helper;
using VELRITIX.Worker.JobAccounting.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using System.Diagnostics;
using ModelHandler = VELRITIX.AccessDevice.AccountController.ModelHandling.ModelHandler;

namespace VELRITIX.Worker.JobAccounting.Controllers
{
	/// <summary>
	/// Abstract base for job-accounting worker controllers. The self-referencing constraint makes T
	/// the concrete subclass, so the injected logger is typed to that subclass.
	/// </summary>
	public abstract class JobAccountingWorkerController<T> : WorkerDependendController<T>
		where T : JobAccountingWorkerController<T>
	{
		#region members

		/// <summary>
		/// Injected service that talks to the account controller, persists results and builds the
		/// operation output payloads.
		/// </summary>
		private readonly IJobAccountingWorkerService _jobAccountingWorkerService;
		/// <summary>
		/// Resolved from the IoC container rather than injected, and wrapped in Lazy so the
		/// data-access instance is created only on first use through __JobAccountingDataAccess.
		/// </summary>
		private readonly Lazy<IJobAccountingDataAccess> _jobAccountingDataAccess;
		/// <summary>
		/// Null until the ManageAccountDevice branch sets it. ProcessDeviceAccounts reads it to
		/// choose between ManageAccountDeviceResults and DeviceAccountsResults when it builds the
		/// output.
		/// </summary>
		private OperationType? _processDeviceAccountsOperation;

		/// <summary>
		/// Reading this property triggers the lazy resolution of the data access on first use.
		/// Every management-status and warning-level lookup in this class goes through it.
		/// </summary>
		private IJobAccountingDataAccess __JobAccountingDataAccess
		{
			get { return _jobAccountingDataAccess.Value; }
		}
		#endregion

		/// <summary>
		/// The worker service comes from the caller. The job-accounting data access is only
		/// registered as a lazy IoC lookup here, so constructing the controller does not resolve
		/// it.
		/// </summary>
		protected JobAccountingWorkerController(
			IRequestContainer requestContainer,
			IJobAccountingWorkerService jobAccountingWorkerService,
			ILogger<T> logger)
			: base(requestContainer, logger)
		{
			// Only the Lazy wrapper is stored here. The actual IJobAccountingDataAccess is fetched
			// when the property is first read.
			_jobAccountingDataAccess = IoC.Instance().GetLazy<IJobAccountingDataAccess>();

			_jobAccountingWorkerService = jobAccountingWorkerService;
		}

		#region override WorkerDependendController members

		/// <summary>
		/// Entry point for every operation. It validates the target device, loads adaptor
		/// parameters, checks connectivity and builds an account controller, then switches on the
		/// operation type. Parameters arrive as a JSON string whose shape depends on the type. Each
		/// failure path returns early, and only results that reach the end of the switch get the
		/// elapsed-time log.
		/// </summary>
		protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
		{
			var type = operationDetails.OperationType;
			var parameters = operationDetails.Parameters;
			var timer = new Stopwatch();
			timer.Start();
			logger.LogDebug("ExecuteRequestedOperation(): OperationType={0}; Target={1}; TargetType={2}, StartTime={3}",
				operationDetails.OperationType, operationDetails.Target, operationDetails.TargetType, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));

			// The operation's Target carries the device ID. A null or empty target fails
			// immediately with IgnoreRetrySettings set, before any device lookup.
			var deviceID = operationDetails.Target;
			if (deviceID == null || deviceID.Equals(string.Empty))
			{
				return new OperationExecutionResult()
				{
					Status = OperationExecutionStatus.FinishWithError,
					StatusInfo = OperationStatusInfo.SetOperationParamsException,
					IgnoreRetrySettings = true,
					OperationOutputResult = _jobAccountingWorkerService.GetOperationResult(type, parameters, OperationStatusInfo.SetOperationParamsException, OperationStatus.Failure)
				};
			}

			// A "dont_manage" update only changes stored state, so it bypasses the connectivity
			// check and the account-controller creation below. For that path accountController
			// stays null, and ProcessDontManageDevice does not take it.
			var isDontManage = type == OperationType.UpdateDeviceAccountsOperation && !string.IsNullOrEmpty(parameters) && parameters.Equals("dont_manage");
			var deviceDataServie = IoC.Instance().Get<IDeviceDataAccess>();
			// These adaptor parameters feed three things: the device controller, the connectivity
			// check and the account controller. AdaptorParams wraps them so the SOAP settings can
			// be adjusted further down.
			var devicAdaptortParams = _jobAccountingWorkerService.GetAddaptorsParams(deviceID);
			var adaptorParams = new AdaptorParams(devicAdaptortParams);
			var deviceController = DeviceController.GetController(devicAdaptortParams);

			if (!isDontManage)
			{
				bool isDeviceConnected = false;
				// The connection is probed only when this identity check returns true. Otherwise
				// isDeviceConnected stays false and the method takes the not-connected branch
				// below.
				if (DeviceIdentifier.IsSameDevice(devicAdaptortParams, null))
				{
					isDeviceConnected = deviceController.IsDeviceConnected(logger);
				}
				
				// A device that is unreachable, or that fails the identity check, gets its stored
				// status set to InternalError before the error result is returned.
				if (!isDeviceConnected)
				{
					logger.LogWarning("ExecuteRequestedOperation(): ip=<{0}>, device is not connected", devicAdaptortParams.IpAddress);
					deviceDataServie.UpdateDeviceStatus(deviceID, DeviceStatus.InternalError);

					return new OperationExecutionResult() {
						Status = OperationExecutionStatus.FinishWithError,
						StatusInfo = OperationStatusInfo.DeviceProcessException,
						OperationOutputResult = _jobAccountingWorkerService.GetOperationResult(type, parameters, OperationStatusInfo.DeviceProcessException, OperationStatus.Failure)
					};
				}
			}

			//---Soap?
			adaptorParams.AdaptorSoapParams = GetSoapParams(devicAdaptortParams.BaseModelName, adaptorParams.AdaptorSoapParams);
			// Takes the last 7 characters of the firmware version, or the whole value when it is
			// shorter or missing. For example, "SYS-01.23.456" (13 chars) gives "123.456"... more
			// precisely "23.456" plus the preceding character, "1.23.456" minus its first char.
			var firmwareVersion = devicAdaptortParams.SystemFirmwareVersion;
			// The "?." makes Length null when the version is null, and "null > 7" is false, so a
			// null version passes through as null. A value of 7 characters or fewer is also kept
			// whole.
			adaptorParams.AdaptorSoapParams.VersionSystem = firmwareVersion?.Length > 7 ? firmwareVersion.Substring(firmwareVersion.Length - 7) : firmwareVersion;

			// Default reason reported if the account controller cannot be created and neither
			// catch block replaces it. For example, a factory that returns null without throwing
			// leaves JobAccountingNotSupported.
			var operationResult = OperationStatusInfo.JobAccountingNotSupported;
			IAccountController accountController = null;
			// Every operation type except a "dont_manage" update needs an account controller,
			// including the export operations, which do not use it.
			if (!isDontManage)
			{
				try
				{
					accountController = AccountController.GetNecessaryController(devicAdaptortParams, adaptorParams, deviceID);
				}
				catch (AccountControllerException ex)
				{
					logger.LogDebug($"ExecuteRequestedOperation(): Exception caught while initializing Account Controller {ex.Message}");
					logger.LogDebug(ex.StackTrace);
					operationResult = ex.StatusInfo;

				}
				catch (DeviceControllerException ex)
				{
					logger.LogDebug($"ExecuteRequestedOperation(): Exception caught while initializing Account Controller {ex.Message}");
					logger.LogDebug(ex.StackTrace);

					// Only this exact exception message maps to WsdInitilizationError. Any other
					// device-controller failure becomes DeviceControllerError.
					if (ex.Message == "WSD Connection error")
					{
						operationResult = OperationStatusInfo.WsdInitilizationError;
					}
					else
					{
						operationResult = OperationStatusInfo.DeviceControllerError;
					}
				}

				// This covers both caught exceptions and a null return from the factory.
				// ContinueTargetExecutionChain is set so processing of further operations for this
				// target can go on.
				if (accountController == null)
				{
					logger.LogDebug("ExecuteRequestedOperation(): Account controller wasn`t initiated for device " + deviceID.Hash());
					return new OperationExecutionResult()
					{
						Status = OperationExecutionStatus.FinishWithError,
						StatusInfo = operationResult,
						ContinueTargetExecutionChain = true,
						OperationOutputResult = _jobAccountingWorkerService.GetOperationResult(type, parameters, operationResult, OperationStatus.Failure)
					};
				}
			}

			OperationExecutionResult executionResult;
			// Each case decodes the JSON parameters into the shape that case needs. A null decode
			// result, or a missing or empty list where one is required, returns the generic
			// unknown-error result without touching the device.
			switch (type)
			{
				case OperationType.GetDeviceAccountSettingsOperation:
					executionResult = ProcessGetDeviceAccountSettings(deviceID, accountController, operationProgressUpdateCallback);
					break;

				case OperationType.SetDeviceAccountSettingsOperation:
					// The settings arrive as a map from an integer property key to a string value.
					// ProcessSetDeviceAccountSettings converts them to device values.
					var deviceInfoValues = JsonConvert.DeserializeObject<Dictionary<int, string>>(parameters);
					if (deviceInfoValues == null)
					{
						logger.LogWarning("ExecuteRequestedOperation(): Device id - " + deviceID +
															". Invalid parameters - " + parameters);
						return TaskResultHelper.GetUnknownError();
					}

					executionResult = ProcessSetDeviceAccountSettings(deviceID, deviceInfoValues, accountController, operationProgressUpdateCallback);
					break;

				case OperationType.UpdateDeviceAccountsOperation:
					// Only the exact value "manage" selects the manage path. Any other value,
					// including a null or empty one and "dont_manage", goes to
					// ProcessDontManageDevice.
					if (!string.IsNullOrEmpty(parameters) && parameters.Equals("manage"))
					{
						executionResult = ProcessManageDevice(deviceID, accountController, operationProgressUpdateCallback);
					}
					else
					{
						executionResult = ProcessDontManageDevice(deviceID, operationProgressUpdateCallback);
					}
					break;

				case OperationType.GetDeviceAccountsListOperation:
				case OperationType.UpdateDeviceAccountPoperties:
					// Both list reads run only for devices currently managed by job accounting. An
					// unmanaged device is reported as Skipped rather than failed, without retries,
					// and the chain continues.
					if (__JobAccountingDataAccess.GetDeviceManagementStatus(deviceID))
					{
						executionResult = ProcessGetDeviceAccounts(deviceID, accountController, operationProgressUpdateCallback);
					}
					else
					{
						executionResult = new OperationExecutionResult()
						{
							Status = OperationExecutionStatus.Skipped,
							StatusInfo = OperationStatusInfo.DeviceIsNotManagedByJobAccounting,
							IgnoreRetrySettings = true,
							ContinueTargetExecutionChain = true
						};
					}
					break;

				case OperationType.CreateDeviceAccountOperation:
				case OperationType.DeleteDeviceAccountOperation:
				case OperationType.UpdateDeviceAccountOperation:
					// Create, delete and update share one parameter shape. The operation type is
					// passed through so the service knows which action to apply.
					var deviceAccounsParams = JsonConvert.DeserializeObject<DeviceAccountsParams>(parameters);
					if (deviceAccounsParams == null)
					{
						logger.LogWarning("ExecuteRequestedOperation(): Device id - " + deviceID +
															". Invalid parameters - " + parameters);
						return TaskResultHelper.GetUnknownError();
					}

					executionResult = ProcessDeviceAccounts(deviceID, type, deviceAccounsParams, accountController, operationProgressUpdateCallback);
					break;

				case OperationType.ResetCountersOperation:
					// An empty DeviceValues list in these values means "reset all counters". A
					// non-empty list means only the selected ones (see
					// ProcessResetCountersOperation).
					var deviceAccountsValues = JsonConvert.DeserializeObject<DeviceAccountValues>(parameters);

					if (deviceAccountsValues == null)
					{
						logger.LogWarning("ExecuteRequestedOperation(): Device id - " + deviceID +
															". Invalid parameters - " + parameters);
						return TaskResultHelper.GetUnknownError();
					}

					// Unlike the account-list read, an unmanaged device here yields an error
					// result rather than a Skipped one.
					if (__JobAccountingDataAccess.GetDeviceManagementStatus(deviceID))
					{
						executionResult = ProcessResetCountersOperation(deviceID, deviceAccountsValues, accountController , operationProgressUpdateCallback);
					}
					else
					{
						executionResult = TaskResultHelper.GetErrorResult(SubOperationType.ResetCountersOperation, OperationStatusInfo.DeviceIsNotManagedByJobAccounting);
					}

					break;

				case OperationType.ExportAccountsPropertiesOperation:
					var exportPropertiesParams = JsonConvert.DeserializeObject<ExportAccountsPropertiesParams>(parameters);
					// The export cases only build a file from the accounts in the request through
					// the worker service. No Process* method or account-controller call is
					// involved.
					if (exportPropertiesParams == null || exportPropertiesParams.Accounts == null || exportPropertiesParams.Accounts.Count == 0)
					{
						logger.LogWarning("ExecuteRequestedOperation(): Device id - " + deviceID +
															". Invalid parameters - " + parameters);
						return TaskResultHelper.GetUnknownError();
					}

					executionResult = _jobAccountingWorkerService.GeneratePropertiesFile(exportPropertiesParams.Accounts, exportPropertiesParams.FileType);
					break;

				case OperationType.ExportAccountsOperation:
					// The account export takes a bare JSON array of accounts. An empty array is
					// rejected the same way as a null one.
					var exportAccountsParams = JsonConvert.DeserializeObject<List<Account>>(parameters);
					if (exportAccountsParams == null || exportAccountsParams.Count == 0)
					{
						logger.LogWarning("ExecuteRequestedOperation(): Device id - " + deviceID +
															". Invalid parameters - " + parameters);
						return TaskResultHelper.GetUnknownError();
					}

					executionResult = _jobAccountingWorkerService.GenerateAccountsFile(exportAccountsParams);
					break;

				case OperationType.ExportCountersOperation:
					var exportCountersParams = JsonConvert.DeserializeObject<ExportAccountsParams>(parameters);

					// The counters and information exports share ExportAccountsParams and reject a
					// request whose Data has no account counters.
					if (exportCountersParams == null || exportCountersParams.Data == null || exportCountersParams.Data.AccountsCounters.Count == 0)
					{
						logger.LogWarning("ExecuteRequestedOperation(Counters): Device id - " + deviceID +
															". Invalid parameters - " + parameters);
						return TaskResultHelper.GetUnknownError();
					}

					executionResult = _jobAccountingWorkerService.GenerateCountersFile(exportCountersParams.Data, exportCountersParams.FileType, exportCountersParams.Language);
					break;

				case OperationType.ExportInformationOperation:
					var exportInformationParams = JsonConvert.DeserializeObject<ExportAccountsParams>(parameters);
					if (exportInformationParams == null || exportInformationParams.Data == null || exportInformationParams.Data.AccountsCounters.Count == 0)
					{
						logger.LogWarning("ExecuteRequestedOperation(Information): Device id - " + deviceID +
															". Invalid parameters - " + parameters);
						return TaskResultHelper.GetUnknownError();
					}

					executionResult = _jobAccountingWorkerService.GenerateInformationFile(exportInformationParams.Data, exportInformationParams.FileType, exportInformationParams.Language);
					break;

				case OperationType.SetMultiSetAccountsList:
					var accountListParams = JsonConvert.DeserializeObject<MultisetAccountsListParams>(parameters);
					if (accountListParams == null || accountListParams.Accounts == null || accountListParams.Accounts.Count == 0)
					{
						logger.LogWarning("ExecuteRequestedOperation(Multi-set accounts list): Device id - " + deviceID +
															". Invalid parameters - " + parameters);
						return TaskResultHelper.GetUnknownError();
					}

					executionResult = ProcessMultisetAccountsList(deviceID, accountListParams, accountController, operationProgressUpdateCallback);
					break;

				case OperationType.ManageAccountDevice:
					// Turns a per-account add/remove-devices request into a single-account create
					// or delete on this device, then reuses ProcessDeviceAccounts.
					var manageAccountDeviceParams = JsonConvert.DeserializeObject<SetAccountsDeviceParamsRequest>(parameters);
					if (manageAccountDeviceParams == null)
					{
						logger.LogWarning("ExecuteRequestedOperation(): Device id - " + deviceID +
															". Invalid parameters - " + parameters);
						return TaskResultHelper.GetUnknownError();
					}

					string account = string.Empty;

					// The entry keyed 4353 becomes the account Id below. A blank value is rejected
					// before any device call.
					if (string.IsNullOrWhiteSpace(manageAccountDeviceParams.Account[4353]
))
					{
						return TaskResultHelper.GetErrorResult(SubOperationType.ManageMultisetAccountDeviceOperation, OperationStatusInfo.DevicesParamsCannotBeEmptyForCreateAndRemoveActions);
					}
					account = manageAccountDeviceParams.Account[4353];
				
					var accounts = new DeviceAccountsParams()
					{
						DeviceId = deviceID,
						IsDeviceProperties = false,
						Accounts = new List<UiAccountProp>()
					};
					// Only the entries keyed 4353, 4354 and 4355 are copied from the request into
					// the single UiAccountProp that is sent to the device.
					var newAccount = new Dictionary<int, string>()
				{				
					{ 4353, manageAccountDeviceParams.Account[4353] },
					{ 4354, manageAccountDeviceParams.Account[4354] },
					{ 4355, manageAccountDeviceParams.Account[4355] },
				};
					var newUiAccount = new UiAccountProp() { Id = account, Values = newAccount };

					accounts.Accounts.Add(newUiAccount);



					// Set before either ProcessDeviceAccounts call so that call builds its output
					// with ManageAccountDeviceResults instead of DeviceAccountsResults.
					_processDeviceAccountsOperation = OperationType.ManageAccountDevice;
					// AddDevices is checked first, so a device listed in both AddDevices and
					// RemoveDevices gets the create action. A device in neither list gets the
					// not-supported error.
					if (manageAccountDeviceParams.AddDevices.FirstOrDefault(d => d.Id == deviceID) != null)
					{
						executionResult = ProcessDeviceAccounts(deviceID, OperationType.CreateDeviceAccountOperation, accounts, accountController, operationProgressUpdateCallback);
					}
					else if (manageAccountDeviceParams.RemoveDevices.FirstOrDefault(d => d.Id == deviceID) != null)
					{
						executionResult = ProcessDeviceAccounts(deviceID, OperationType.DeleteDeviceAccountOperation, accounts, accountController, operationProgressUpdateCallback);
					}
					else
					{
						logger.LogDebug($"ExecuteRequestedOperation(): No matching operation type found for OperationType = {operationDetails.OperationType}");
						return new OperationExecutionResult()
						{
							Status = OperationExecutionStatus.FinishWithError,
							StatusInfo = OperationStatusInfo.OperationNotSupportedError,
							IgnoreRetrySettings = true,
							OperationOutputResult = _jobAccountingWorkerService.GetOperationResult(type, parameters, OperationStatusInfo.OperationNotSupportedError, OperationStatus.Failure)
						};
					}
					break;

				default:
					logger.LogDebug($"ExecuteRequestedOperation(): No matching operation type found for OperationType = {operationDetails.OperationType}");
					return new OperationExecutionResult()
					{
						Status = OperationExecutionStatus.FinishWithError,
						StatusInfo = OperationStatusInfo.OperationNotSupportedError,
						IgnoreRetrySettings = true,
						OperationOutputResult = _jobAccountingWorkerService.GetOperationResult(type, parameters, OperationStatusInfo.OperationNotSupportedError, OperationStatus.Failure)
					};
			}

			// Reached only by cases that set executionResult. Early returns inside the switch skip
			// this timing log.
			timer.Stop();
			logger.LogDebug("ExecuteRequestedOperation(): device properties operation={0}, time={1}", operationDetails.OperationType.ToString(), timer.Elapsed.TotalSeconds);
			return executionResult;
		}

		#endregion

		#region private methods

		/// <summary>
		/// Reads the device's account settings through the service and returns them serialized in
		/// an OK result. It reports progress 100 only on success.
		/// </summary>
		private OperationExecutionResult ProcessGetDeviceAccountSettings(string deviceId, IAccountController accountController, OperationProgressUpdateCallback operationProgressUpdateCallback)
		{
			var operationResult = OperationStatusInfo.NoError;

			// The management flag is checked before any device call, so an unmanaged device never
			// reaches the account controller here.
			if (!__JobAccountingDataAccess.GetDeviceManagementStatus(deviceId))
			{
				operationResult = OperationStatusInfo.DeviceIsNotManagedByJobAccounting;
				return TaskResultHelper.GetErrorResult(SubOperationType.GetDeviceAccountSettingsOperation, operationResult);
			}

			// The service reports failure by writing into operationResult through ref, so the
			// status must be checked after the call rather than relying on the return value.
			var deviceAccountValue = _jobAccountingWorkerService.GetDeviceAccountSettings(deviceId, accountController, ref operationResult);
			logger.LogDebug($"GetDeviceAccountSettings(): Get Device Account Settings executed for device: {deviceId.Hash()}. Status: {operationResult}");

			if (operationResult != OperationStatusInfo.NoError)
			{
				return TaskResultHelper.GetErrorResult(SubOperationType.GetDeviceAccountSettingsOperation, operationResult, "Get Device Account Settings failed");
			}

			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress100 });
			return TaskResultHelper.GetOkResult(SubOperationType.GetDeviceAccountSettingsOperation, deviceAccountValue.Serialize());
		}

		/// <summary>
		/// Converts UI setting values (integer key to string) into device values using the device
		/// model's account model, writes them through the service, and returns the results for both
		/// value sets. Progress advances 20, 40, 60, 80, then 100 on success.
		/// </summary>
		private OperationExecutionResult ProcessSetDeviceAccountSettings(string deviceId, Dictionary<int, string> values, IAccountController accountController, OperationProgressUpdateCallback operationProgressUpdateCallback)
		{
			var operationResult = OperationStatusInfo.NoError;
			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress20 });
			if (!__JobAccountingDataAccess.GetDeviceManagementStatus(deviceId))
			{
				return new OperationExecutionResult()
				{
					Status = OperationExecutionStatus.FinishWithError,
					StatusInfo = OperationStatusInfo.DeviceIsNotManagedByJobAccounting
				};
			}

			// A null lookup result throws instead of returning an error result, so the exception
			// leaves this method. The message is passed as the exception's parameter name.
			var devices = IoC.Instance().Get<IDeviceDataAccess>().GetFullDeviceFilterInfo(new string[] { deviceId });
			if (devices == null)
			{
				throw new ArgumentNullException("SetDeviceAccountSettings(): Could not find deviceInfo for device id: " + deviceId);
			}

			AccountModel accountModel = null;
			// Each distinct model name across the returned devices is looked up. A successful
			// lookup overwrites accountModel, and a failed one leaves the previous value, so the
			// model from the last successful lookup is used.
			foreach (var model in devices.Select(d => d.FilterInfo.GetResultModelName()).Distinct())
			{
				try
				{
					accountModel = ModelHandler.GetModelHandler().GetAccountModelGroupHandler().GetAcconutModel(model);
				}
				catch (Exception ex)
				{
					logger.LogError($"SetDeviceAccountSettings(): Device`s model name '{model}' was not found. Exception:{ex}");
				}
			}

			// No model lookup succeeded, so UI values cannot be mapped to device values.
			if (accountModel == null)
			{
				logger.LogError("SetDeviceAccountSettings(). Could not find accountModel for device id: " + deviceId.Hash());
				return new OperationExecutionResult()
				{
					Status = OperationExecutionStatus.FinishWithError,
					StatusInfo = OperationStatusInfo.UnknownError
				};
			}

			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress40 });
			// The account model drives the mapping: GetAccountsDeviceValue converts the UI
			// key/value map into the values sent to the device, and both sets are kept for the
			// output payload.
			var deviceAccount = new DeviceAccountSettingsProperties(accountModel);
			var deviceAccountValues = new DeviceAccountingSettingsValues()
			{
				UiValues = values,
				DeviceValues = deviceAccount.GetAccountsDeviceValue(values)
			};
			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress60 });
			// The service writes its outcome into operationResult through ref. The same status is
			// then passed to SetDeviceAccountSettingsResults on both the error and success paths.
			_jobAccountingWorkerService.SetDeviceAccountSettings(deviceId, deviceAccountValues.DeviceValues, accountController, ref operationResult);
			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress80 });
			logger.LogDebug($"SetDeviceAccountSettings(): Set Device Account Settings executed for device: {deviceId.Hash()}. Status: {operationResult}");

			// Both the error and success results use SetDeviceAccountSettingsResults, so the
			// caller gets the UI/device value pairs either way, with the status attached.
			if (operationResult != OperationStatusInfo.NoError)
			{
				return new OperationExecutionResult()
				{
					Status = OperationExecutionStatus.FinishWithError,
					StatusInfo = operationResult,
					OperationOutputResult = _jobAccountingWorkerService.SetDeviceAccountSettingsResults(deviceAccountValues, operationResult)
				};
			}

			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress100 });
			return new OperationExecutionResult()
			{
				Status = OperationExecutionStatus.FinishWithNoError,
				StatusInfo = OperationStatusInfo.NoError,
				OperationOutputResult = _jobAccountingWorkerService.SetDeviceAccountSettingsResults(deviceAccountValues, operationResult)
			};
		}

		/// <summary>
		/// Enrolls a device in job accounting in three steps: read its account settings, read its
		/// account list using those settings, then mark it managed. Each step's status is checked
		/// before the next runs.
		/// </summary>
		private OperationExecutionResult ProcessManageDevice(string deviceId, IAccountController accountController, OperationProgressUpdateCallback operationProgressUpdateCallback)
		{
			var operationResult = OperationStatusInfo.NoError;
			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress20 });

			// The settings read comes first because GetDeviceAccountList needs these settings to
			// interpret the device's accounts.
			var settingsValue = _jobAccountingWorkerService.GetDeviceAccountSettings(deviceId, accountController, ref operationResult);
			if (operationResult != OperationStatusInfo.NoError)
			{
				logger.LogError("ManageDevice(): Could not get device account settings for device: " + deviceId.Hash() + ". Reason:" + operationResult.ToString());
				return TaskResultHelper.GetErrorResult(SubOperationType.ManageDeviceOperation, operationResult, "Manage device failed. Could not get device account settings.");
			}

			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress40 });
			// The list's return value is not used here. Only its status matters before the device
			// is marked managed.
			_jobAccountingWorkerService.GetDeviceAccountList(deviceId, settingsValue, accountController, ref operationResult);
			if (operationResult != OperationStatusInfo.NoError)
			{
				logger.LogError("ManageDevice(): Could not get device account list for device: " + deviceId.Hash() + ". Reason:" + operationResult.ToString());
				return TaskResultHelper.GetErrorResult(SubOperationType.ManageDeviceOperation, operationResult, "Manage device failed. Could not get device account list.");
			}

			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress80 });
			// Runs only after settings and account list were both read without error, so a device
			// that cannot be read is never marked managed.
			_jobAccountingWorkerService.ManageDevice(deviceId, ref operationResult);
			logger.LogDebug($"ManageDevice(): Manage device executed for device: {deviceId.Hash()}. Status: {operationResult}");

			if (operationResult != OperationStatusInfo.NoError)
			{
				return TaskResultHelper.GetErrorResult(SubOperationType.ManageDeviceOperation, operationResult, "Manage device failed");
			}

			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress100 });
			return TaskResultHelper.GetOkResult(SubOperationType.ManageDeviceOperation, "Manage device success");
		}

		/// <summary>
		/// Takes a device out of job-accounting management through the service. No account
		/// controller is needed, which is why the "dont_manage" path skips connectivity and
		/// controller setup.
		/// </summary>
		private OperationExecutionResult ProcessDontManageDevice(string deviceId,OperationProgressUpdateCallback operationProgressUpdateCallback)
		{
			var operationResult = OperationStatusInfo.NoError;
			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress20 });

			// A false return with the status still at NoError is reported as UnknownError so the
			// error result always carries a failure reason.
			if (!_jobAccountingWorkerService.DontManageDevice(deviceId, ref operationResult))
			{
				operationResult = operationResult == OperationStatusInfo.NoError ? OperationStatusInfo.UnknownError : operationResult;
				logger.LogError("DontManageDevice(): Failure in Dont Manage device: " + deviceId.Hash() + ". Reason:" + operationResult.ToString());
				return TaskResultHelper.GetErrorResult(SubOperationType.DontManageDeviceOperation, operationResult, "Dont manage device failed.");
			}

			// A true return can still come with a non-NoError status, and that is also treated as
			// a failure.
			if (operationResult != OperationStatusInfo.NoError)
			{
				logger.LogError("DontManageDevice(): Failure in Dont Manage device: " + deviceId.Hash() + ". Reason:" + operationResult.ToString());
				return TaskResultHelper.GetErrorResult(SubOperationType.DontManageDeviceOperation, operationResult, "Dont manage device failed.");
			}

			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress100 });
			return TaskResultHelper.GetOkResult(SubOperationType.DontManageDeviceOperation, "Dont manage device success");
		}

		/// <summary>
		/// Reads the live account list from the device and compares it with the stored accounts. It
		/// returns, as JSON, only the accounts that are at or over their limits, together with
		/// their counter details.
		/// </summary>
		private OperationExecutionResult ProcessGetDeviceAccounts(string deviceId, IAccountController accountController, OperationProgressUpdateCallback operationProgressUpdateCallback)
		{
			var operationResult = OperationStatusInfo.NoError;
			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress20 });

			var settingsValue = _jobAccountingWorkerService.GetDeviceAccountSettings(deviceId, accountController, ref operationResult);
			if (operationResult != OperationStatusInfo.NoError)
			{
				logger.LogError("GetDeviceAccountsList(): Could not get device account settings for device: " + deviceId.Hash() + ". Reason:" + operationResult.ToString());
				return TaskResultHelper.GetErrorResult(SubOperationType.GetDeviceAccountsListOperation, operationResult, "Could not get device account settings!");
			}

			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress60 });
			// Stored accounts are fetched first so each live account can be matched to its saved
			// copy by AccountID.
			var accountList = _jobAccountingWorkerService.GetAccountsList(deviceId);
			// The live list is read with the settings fetched above. Its status is checked only
			// after the warning level is also fetched.
			var deviceAccount = _jobAccountingWorkerService.GetDeviceAccountList(deviceId, settingsValue, accountController, ref operationResult);
			var warningLevel = __JobAccountingDataAccess.GetWarningLevel();
			if (operationResult != OperationStatusInfo.NoError)
			{
				logger.LogError("GetDeviceAccountsList(): Could not get device account list for device: " + deviceId.Hash() + ". Reason:" + operationResult.ToString());
				return TaskResultHelper.GetErrorResult(SubOperationType.GetDeviceAccountsListOperation, operationResult, "Could not get device accounts list!");
			}


			// These lists run in parallel: index i of each list describes the same alerting
			// account, so entries must always be added to all of them together.
			List<PropertyChangedInfo> propertyChangedInfoList = new List<PropertyChangedInfo>();
			List<string> idList = new List<string>();
			List<string> nameList = new List<string>();
			List<List<string>> accountCounterNamesList = new List<List<string>>();
			List<List<string>> accountCounterValuesList = new List<List<string>>();
			List<List<string>> accountCounterLimitsList = new List<List<string>>();
			List<List<string>> accountCounterStatusList = new List<List<string>>();

			foreach (var account in deviceAccount.Accounts)
			{
				PropertyChangedInfo propertyChangedInfo = new PropertyChangedInfo();
				// The warning level is passed in so the utility can grade the account. Grades
				// above 1 produce an alert below; grades 0 and 1 are skipped.
				int accountStatus = AccountUtilities.GetAccountStatus(account, warningLevel);
				Account savedAccount = accountList.Where(b => b.AccountID == account.AccountID).FirstOrDefault();

				// An account with no saved copy is skipped even when over its limit, because the
				// counter details need both the live and the saved account.
				if (savedAccount != null && accountStatus > 1)
				{
					var accountCounterDetails = AccountUtilities.GetAccountCounterDetails(account, savedAccount, warningLevel);
					propertyChangedInfo.NewValue = null;
					propertyChangedInfo.OldValue = string.Empty;
					propertyChangedInfo.Timestamp = DateTimeUtil.DateTimeToMilliSec(DateTime.UtcNow);
					// For example, grade 4 or 5 gives an overdrawn-limit alert, while grade 2 or 3
					// gives an approaching-limit alert.
					if (accountStatus >= 4)
					{
						propertyChangedInfo.Property = TrackedProperty.PropOverdrawnLimitAlert;
					}
					else if (accountStatus >= 2)
					{
						propertyChangedInfo.Property = TrackedProperty.PropApproachingLimitAlert;
					}

					// An account whose counter-detail lists are empty adds nothing, so alerts are
					// only reported with at least one counter name.
					if (accountCounterDetails["accountCounterNames"].Count != 0)
					{
						propertyChangedInfoList.Add(propertyChangedInfo);
						idList.Add(account.AccountID);
						nameList.Add(account.AccountName);
						accountCounterNamesList.Add(accountCounterDetails["accountCounterNames"]);
						accountCounterValuesList.Add(accountCounterDetails["accountCounterValues"]);
						accountCounterLimitsList.Add(accountCounterDetails["accountCounterLimits"]);
						accountCounterStatusList.Add(accountCounterDetails["accountCounterStatus"]);
					}
				}
			}

			// Each list is serialized to its own JSON string and the dictionary is serialized
			// again below, so the payload's values are JSON strings holding arrays.
			Dictionary<string, string> dict = new Dictionary<string, string>()
			{
				{ "propertyChangedInfo", JsonConvert.SerializeObject(propertyChangedInfoList) },
				{ "accountId", JsonConvert.SerializeObject(idList) },
				{ "accountName", JsonConvert.SerializeObject(nameList) },
				{ "accountCounterNames", JsonConvert.SerializeObject(accountCounterNamesList) },
				{ "accountCounterValues", JsonConvert.SerializeObject(accountCounterValuesList) },
				{ "accountCounterLimits", JsonConvert.SerializeObject(accountCounterLimitsList) },
				{ "accountCounterStatus", JsonConvert.SerializeObject(accountCounterStatusList) }
			};



			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress100 });
			if (operationResult == OperationStatusInfo.NoError)
			{
				return TaskResultHelper.GetOkResult(SubOperationType.GetDeviceAccountsListOperation, JsonConvert.SerializeObject(dict));
			}

			return TaskResultHelper.GetErrorResult(SubOperationType.GetDeviceAccountsListOperation, operationResult, "Get device accounts list failed!");
		}

		/// <summary>
		/// Applies a create, delete or update of accounts on the device, then re-reads the settings
		/// and account list so stored data reflects the device. The output comes from one of two
		/// result builders depending on _processDeviceAccountsOperation.
		/// </summary>
		private OperationExecutionResult ProcessDeviceAccounts(string deviceId, OperationType operationType, DeviceAccountsParams accounts, IAccountController accountController, OperationProgressUpdateCallback operationProgressUpdateCallback)
		{
			var operationResult = OperationStatusInfo.NoError;
			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress20 });

			bool isManaged;
			AccountModel accountModel;
			// Resolves the account model from the device's base model name and derives isManaged
			// from its balance pattern. A lookup failure leaves the model null and is handled just
			// below.
			InitializeAccountModel(deviceId, out isManaged, out accountModel);
			if (accountModel == null)
			{
				logger.LogError("ProcessDeviceAccounts(). Could not find accountModel for device id: " + deviceId.Hash());
				return new OperationExecutionResult()
				{
					Status = OperationExecutionStatus.FinishWithError,
					StatusInfo = OperationStatusInfo.UnknownError
				};
			}

			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress40 });
			// isManaged and IsDeviceProperties change how each UI account is turned into device
			// values by GetAccountsValue.
			var deviceAccount = new DeviceAccountProperties(accountModel, accounts.IsDeviceProperties, isManaged);

			var accountsValues = new List<AccountsValue>();
			foreach (var account in accounts.Accounts)
			{
				accountsValues.Add(deviceAccount.GetAccountsValue(account));
			}

			var accountsValue = new DeviceAccountValues()
			{
				UiValues = accounts.Accounts,
				DeviceValues = accountsValues
			};
			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress60 });
			// The same status variable is passed by ref here and to both refresh calls below, so
			// the final check sees whatever those three calls left in it.
			_jobAccountingWorkerService.ProcessDeviceAccounts(operationType, accountsValue.DeviceValues, accountController, ref operationResult);
			logger.LogDebug($"ProcessDeviceAccounts(): target device: {deviceId.Hash()}. Status: {operationResult}");

			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress80 });
			// The refresh runs even when the account change reported an error, and its settings
			// result feeds the account-list read.
			var settingsValue = _jobAccountingWorkerService.GetDeviceAccountSettings(deviceId, accountController, ref operationResult);
			_jobAccountingWorkerService.GetDeviceAccountList(deviceId, settingsValue, accountController, ref operationResult);

			// Both the error and success results use the same output builder choice, so callers
			// get per-account results either way.
			if (operationResult != OperationStatusInfo.NoError)
			{
				return new OperationExecutionResult()
				{
					Status = OperationExecutionStatus.FinishWithError,
					StatusInfo = operationResult,
					OperationOutputResult = _processDeviceAccountsOperation == OperationType.ManageAccountDevice ? _jobAccountingWorkerService.ManageAccountDeviceResults(accountsValue, operationResult, operationType) : _jobAccountingWorkerService.DeviceAccountsResults(accountsValue, operationResult, operationType),
				};
			}

			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress100 });

			return new OperationExecutionResult()
			{
				Status = OperationExecutionStatus.FinishWithNoError,
				StatusInfo = OperationStatusInfo.NoError,
				OperationOutputResult = _processDeviceAccountsOperation == OperationType.ManageAccountDevice ? _jobAccountingWorkerService.ManageAccountDeviceResults(accountsValue, operationResult, operationType) : _jobAccountingWorkerService.DeviceAccountsResults(accountsValue, operationResult, operationType),
			};
		}

		/// <summary>
		/// Same flow as ProcessDeviceAccounts but for a multi-set list: it requires the device to
		/// be managed and applies the accounts with the request's merge preference. It always
		/// builds output with DeviceAccountsResults.
		/// </summary>
		private OperationExecutionResult ProcessMultisetAccountsList(string deviceId, MultisetAccountsListParams accounts, IAccountController accountController, OperationProgressUpdateCallback operationProgressUpdateCallback)
		{
			var operationResult = OperationStatusInfo.NoError;
			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress20 });

			if (!__JobAccountingDataAccess.GetDeviceManagementStatus(deviceId))
			{
				return new OperationExecutionResult()
				{
					Status = OperationExecutionStatus.FinishWithError,
					StatusInfo = OperationStatusInfo.DeviceIsNotManagedByJobAccounting
				};
			}

			bool isManaged;
			AccountModel accountModel;
			InitializeAccountModel(deviceId, out isManaged, out accountModel);
			if (accountModel == null)
			{
				logger.LogError("ProcessMultisetAccountsList(). Could not find accountModel for device id: " + deviceId.Hash());
				return new OperationExecutionResult()
				{
					Status = OperationExecutionStatus.FinishWithError,
					StatusInfo = OperationStatusInfo.UnknownError
				};
			}

			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress40 });
			// IsDeviceProperties is fixed to false here, unlike ProcessDeviceAccounts where it
			// comes from the request.
			var deviceAccount = new DeviceAccountProperties(accountModel, false, isManaged);

			var accountsValues = new List<AccountsValue>();
			foreach (var account in accounts.Accounts)
			{
				accountsValues.Add(deviceAccount.GetAccountsValue(account));
			}

			var accountsValue = new DeviceAccountValues()
			{
				UiValues = accounts.Accounts,
				DeviceValues = accountsValues
			};
			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress60 });
			// MergePreference tells the service how the supplied accounts combine with those
			// already on the device.
			_jobAccountingWorkerService.ProcessMultisetDeviceAccounts(accounts.MergePreference, accountsValue.DeviceValues, accountController, ref operationResult);
			logger.LogDebug($"ProcessMultisetAccountsList(): target device: {deviceId.Hash()}. Status: {operationResult}");

			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress80 });
			// As in ProcessDeviceAccounts, the settings and account list are re-read after the
			// change, sharing the same by-ref status.
			var settingsValue = _jobAccountingWorkerService.GetDeviceAccountSettings(deviceId, accountController, ref operationResult);
			_jobAccountingWorkerService.GetDeviceAccountList(deviceId, settingsValue, accountController, ref operationResult);

			if (operationResult != OperationStatusInfo.NoError)
			{
				return new OperationExecutionResult()
				{
					Status = OperationExecutionStatus.FinishWithError,
					StatusInfo = operationResult,
					OperationOutputResult = _jobAccountingWorkerService.DeviceAccountsResults(accountsValue, operationResult, OperationType.SetMultiSetAccountsList)
				};
			}

			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress100 });

			return new OperationExecutionResult()
			{
				Status = OperationExecutionStatus.FinishWithNoError,
				StatusInfo = OperationStatusInfo.NoError,
				OperationOutputResult = _jobAccountingWorkerService.DeviceAccountsResults(accountsValue, operationResult, OperationType.SetMultiSetAccountsList)
			};
		}

		/// <summary>
		/// Resets account counters on the device, either all of them or only those for the supplied
		/// accounts. Only the service's boolean return decides success.
		/// </summary>
		private OperationExecutionResult ProcessResetCountersOperation(string deviceId, DeviceAccountValues accountsValue, IAccountController accountController, OperationProgressUpdateCallback operationProgressUpdateCallback)
		{
			var operationResult = OperationStatusInfo.NoError;
			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress20 });
			bool result = false;

			// An empty DeviceValues list means "reset every counter". Any entries limit the reset
			// to the selected accounts.
			if (accountsValue.DeviceValues.Count() == 0)
			{
				result = _jobAccountingWorkerService.ResetAllCounters(accountController, ref operationResult);
			}
			else
			{
				result = _jobAccountingWorkerService.ResetSelectedCounters(deviceId, accountsValue, accountController, ref operationResult);
			}

			// A true return is treated as success regardless of what the service left in
			// operationResult.
			if (!result)
			{
				logger.LogError("ResetCounters(): Failure in Reset Counters: " + deviceId.Hash() + ". Reason:" + operationResult.ToString());
				return TaskResultHelper.GetErrorResult(SubOperationType.ResetCountersOperation, operationResult, "Reset counters failed.");
			}

			operationProgressUpdateCallback(new OperationProgressDetails() { Progress = OperationProgressState.Progress100 });
			return TaskResultHelper.GetOkResult(SubOperationType.ResetCountersOperation, "Reset counters success");
		}

		/// <summary>
		/// When SOAP is in use, reads a property from the device controller for the model and, if
		/// it has a value, records its first element as the request version for the
		/// UpdateAccountingSoftwareSelect feature. It returns the same SoapParams instance it was
		/// given, possibly modified.
		/// </summary>
		private SoapParams GetSoapParams(string modelName, SoapParams soapParams)
		{
			if (soapParams.IsUseSoap)
			{
				// The controller here is looked up by model name, not by the device's full adaptor
				// parameters as in ExecuteRequestedOperation.
				var requestResult = (RequestResult)DeviceController.GetController(modelName).GetProperty(2108158);
				if (requestResult != null && requestResult.VectorValue != null && requestResult.VectorValue.Count > 0)
				{
					// Only the first vector element is used. A null result or an empty vector
					// leaves the SOAP parameters unchanged.
					soapParams.SetRequestVersion(SoapParams.FeatureList.UpdateAccountingSoftwareSelect, (string)requestResult.VectorValue[0]);
				}
			}
			return soapParams;
		}

		/// <summary>
		/// Shared by ProcessDeviceAccounts and ProcessMultisetAccountsList. A missing device record
		/// throws, while a missing account model is logged and returned as null for the caller to
		/// turn into an error result. isManaged is set either way.
		/// </summary>
		private void InitializeAccountModel(string deviceId, out bool isManaged, out AccountModel accountModel)
		{
			var devices = IoC.Instance().Get<IDeviceDataAccess>().GetDeviceBaseInfo(deviceId);
			if (devices == null)
			{
				throw new ArgumentNullException("InitializeAccountModel(): Could not find deviceInfo for device id: " + deviceId);
			}

			var model = devices.BaseModelName;
			// A failed model lookup is swallowed so the callers can return UnknownError instead of
			// propagating the exception.
			try
			{
				accountModel = ModelHandler.GetModelHandler().GetAccountModelGroupHandler().GetAcconutModel(model);
			}
			catch (Exception ex)
			{
				logger.LogError($"InitializeAccountModel(): Device`s model name '{model}' was not found. Exception:{ex}");
				accountModel = null;
			}

			// isManaged is true only for the MinusEqualPlus balance pattern. It is computed even
			// when the account model lookup failed.
			var balance = IoC.Instance().Get<IJobAccountingDataAccess>().GetBalancePattern(deviceId);
			isManaged = balance.Equals(balancePatterns.MinusEqualPlus);
		}
		#endregion
	}
}
