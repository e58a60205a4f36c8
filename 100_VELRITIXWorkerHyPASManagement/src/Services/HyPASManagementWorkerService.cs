/*
 * Drives a HyPAS controller to list, install, upgrade, activate and deactivate applications on a
 * device, turning controller responses into OperationExecutionResult objects through
 * OperationResultBuilder and TaskResultHelper. Install and upgrade read each package from file
 * storage, report progress from 40 upward in equal integer steps, and attach per-package detail
 * records as OperationOutputResult. Activation, after install or on its own, exchanges a product
 * ID for a license key at the remote license server once GDPR consent is recorded, normalizes real
 * keys, activates with the device serial number, and caches successful activations made with real
 * keys. Collaborators are resolved from the IoC container when the instance is created.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.HyPASController;
using VELRITIX.AccessDevice.HyPASController.Helpers;
using VELRITIX.AccessDevice.HyPASController.Helpers.ObrovikConverters;
using VELRITIX.AccessDevice.HyPASController.Models;
using VELRITIX.AccessDevice.HyPASController.Types;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using VELRITIX.Worker.HyPASManagement.Helpers;
using VELRITIX.Worker.HyPASManagement.Services.Abstract;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.Common.License;
using OBROVIK.Utility.Common.License.Abstract;
using OBROVIK.Utility.Common.Security;
using VELRITIX.Utility.DomainModel.LicenseServer;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using OperationStatusMapping;

namespace VELRITIX.Worker.HyPASManagement.Services
{
	/// <summary>
	/// Provides API for HyPAS management. Implementation of the <see cref="IHyPASManagementWorkerService"/> interface
	/// </summary>
    public sealed class HyPASManagementWorkerService : WorkerServiceExtension, IHyPASManagementWorkerService
	{
		/// <summary>
		/// The address of HyPAS controller.
		/// </summary>
		public readonly string IppPath = "/printers/lp1";

		/// <summary>
		/// The "not supported" constant.
		/// </summary>
		public readonly string NotSupported = "NotSupported";

		/// <summary>
		/// The device data access
		/// </summary>
		private readonly IDeviceDataAccess _deviceDataAccess =
			IoC.Instance().Get<IDeviceDataAccess>();

		/// <summary>
		/// The logger
		/// </summary>
		private readonly ILogger<HyPASManagementWorkerService> _logger = IoC.Instance().Get<ILogger<HyPASManagementWorkerService>>();

		/// <summary>
		/// The license data access
		/// </summary>
		private readonly IRemoteLicenseServer _remoteLicenseServer = IoC.Instance().Get<IRemoteLicenseServer>();

		/// <summary>
		/// The task result helper
		/// </summary>
		private readonly OperationResultBuilder _taskResultHelper = new OperationResultBuilder();

		/// <summary>
		/// The system data access
		/// </summary>
		private readonly ISystemDataAccess _systemDataAccess =
			IoC.Instance().Get<ISystemDataAccess>();

		/// <summary>
		/// Gets the HyPAS list.
		/// </summary>
		/// <param name="controller">The HyPAS controller.</param>
		/// <returns>HyPAS application list.</returns>
		public IEnumerable<HyPASApplication> GetHyPASList(IHyPASController controller)
		{
			_logger.LogDebug("GetHyPASList(controller) started.");
			// Stays null when the controller returns no response, so callers get null rather than
			// an empty list.
			IList<HyPASApplication> result = null;

			var converter = new HyPASConverter();

			// Get the HyPAS list.
			var response = controller.GetApplications();

			if (response != null)
			{
				// ToList runs the conversion once, here, and the returned list keeps the
				// controller's order.
				result = response.Select(converter.Convert).ToList();
			}

			_logger.LogDebug($"GetHyPASList(controller) returned {result.GetString()}.");
			return result;
		}

		/// <summary>
		/// Installs the hyPAS.
		/// </summary>
		/// <param name="controller">The HyPAS controller.</param>
		/// <param name="deviceId">The device identifier.</param>
		/// <param name="parameters">The parameters.</param>
		/// <param name="updateOperationProgress">The update operation progress.</param>
		/// <returns></returns>
		public async Task<OperationExecutionResult> InstallHyPAS(IHyPASController controller,
			string deviceId, InstallParameters parameters, Action<int> updateOperationProgress)
		{
			// The device ID is hashed before logging, and the product ID or license key is not
			// logged at all; only its name appears in the message.
			_logger.LogDebug($"InstallHyPAS(\"{LogProtector.Hash(deviceId)}\", \"{parameters}\", productIdOrLicenseKey) started");

			// Reassigned for every package; after the loop it holds the last package's result,
			// which becomes the method's return value.
			OperationExecutionResult result = null;

			// Collects one Install detail per processed package, including packages that failed or
			// were skipped by continue, because the finally block adds it.
			var subOperationDetailedJSONResults = new List<SubOperationDetailedJSONResult>();

			// licenseKey and licenseType live outside the loop, but the record that sets them is
			// looked up by device ID, not by package, so every activated package gets the same key
			// and type; with no matching record they keep their defaults.
			string licenseKey = null;

			HyPASLicenseType licenseType = default;
			// A null or empty package list goes to the else branch and returns an error without
			// touching the controller or the progress callback.
			if (parameters?.Packages != null && parameters.Packages.Count() > 0)
			{
				int initialProgress = 40;
				// Integer division spreads the remaining 60 percent over the packages: 3 packages
				// give step 20 and progress 60, 80, then 100, which is not reported; 7 packages
				// give step 8 and stop at 96; more than 60 packages give step 0, so progress stays
				// at 40.
				int step = (100 - initialProgress) / parameters.Packages.Count();

				// Reported before any package is read, so the caller sees 40 even if the first
				// package fails.
				updateOperationProgress(initialProgress);


				foreach (var package in parameters.Packages)
				{
					try
					{
                        // A storage failure here is inside the try, so it becomes this package's
                        // error result and the loop moves on.
                        var packageBody = await FileStorageServiceHelper.ReadBinaryAsync(package.PackageId);

						// The instance is discarded; only its construction runs, and because it
						// runs inside the try, any exception it raises becomes this package's
						// error result.
						new PackageHelper(packageBody);

						var installationResult = controller.Install(packageBody, IppPath);
						// Starts a fresh result for this package; the activation steps below
						// append their sub-operations to it.
						result = _taskResultHelper.BuildFromHyPasResult(installationResult, SubOperationType.Install,
							package.ApplicationName, package.ApplicationVersion);

						// Activation runs only when requested, the install succeeded and the
						// package names an application ID to activate.
						if (parameters.IsActivate && (installationResult.Result == Result.Success) &&
							!string.IsNullOrEmpty(package.ApplicationId))
						{
							_logger.LogDebug($"InstallHyPAS() performed with success. Start HyPAS activation after installation.");
							if (parameters.ActivateApplicationRecords != null &&
								parameters.ActivateApplicationRecords.Any())
							{
								// Takes the first record for this device; later records for the
								// same device are ignored.
								var activateApplicationInfo =
									parameters.ActivateApplicationRecords.FirstOrDefault(r => r.DeviceId == deviceId);
								if (activateApplicationInfo != null)
								{
									licenseKey = activateApplicationInfo.LicenseKey;
									licenseType = activateApplicationInfo.LicenseType;
								}
							}

							// Chosen after the record lookup, so a device with no record is
							// activated under the default license type.
							var subOperationType = licenseType.IsOfficial()
								? SubOperationType.ActivateOfficial
								: SubOperationType.ActivateTrial;

							// Starts as the given key; for a product ID it is replaced by the key
							// issued through GetLicenseKeyByProductId.
							var activationKey = licenseKey;

							// SingleOrDefault throws when more than one device matches, and a
							// missing device leaves deviceInfo null so the serial number access
							// below throws; both end in the catch block.
							var deviceInfo = _deviceDataAccess.GetDeviceBaseInfoLight(deviceId).SingleOrDefault();

							// Process product id case.
							if (licenseKey.IsProductId())
							{
								// Check gdpr.
								if (!_systemDataAccess.GetSystemInformation().GdprAccepted)
								{
									// Product IDs need the license server, which is contacted only
									// after GDPR consent; without it the activation is recorded as
									// an error for this package.
									_taskResultHelper.AppendSubOperation(result, subOperationType,
										OperationExecutionStatus.Error, OperationStatusInfo.PermissionForDataUsageNotGranted,
										package.ApplicationName, package.ApplicationVersion);
									// Moves on to the next package. The finally block still adds
									// this package's detail.
									continue;
								}

								// On success activationKey receives the issued key; on error it is
								// null and the package is skipped.
								var outputResult = GetLicenseKeyByProductId(licenseKey, package.ApplicationId,
									deviceInfo.SerialNumber, out activationKey, subOperationType);

								if (outputResult.Status == OperationExecutionStatus.Error)
								{
									_taskResultHelper.AppendSubOperation(result, subOperationType, outputResult.Status,
										outputResult.StatusInfo, package.ApplicationName,
										package.ApplicationVersion);
									// Skips activation for this package; its install detail is
									// still recorded by the finally block.
									continue;
								}
							}

							// Process real license key case.
							if (!string.IsNullOrEmpty(activationKey))
							{
								// Real keys are normalized before activation; a non-empty value
								// that fails the key format check ends the whole method below.
								if (activationKey.IsLiceseKey())
								{
									activationKey = Util.AdjustLicenseKey(activationKey);
								}
								else
								{
									// It should not happen.
									_taskResultHelper.AppendSubOperation(result, subOperationType,
										OperationExecutionStatus.Error, OperationStatusInfo.InvalidLicenseKey,
											package.ApplicationName, package.ApplicationVersion);
									// Returns from inside the loop: the finally block still
									// records this package and advances progress, but later
									// packages are not processed and no OperationOutputResult is
									// attached to this result.
									return result;
								}
							}

							// Maps the license type to its controller key through the shared
							// converter.
							var licenseTypeKey =
								HyPasConverterUtil.HyPASLicenseTypeConverter.Value.GetKey(licenseType);

							// Activation.
							var activateResult = controller.Activate(deviceInfo.SerialNumber, package.ApplicationId,
								activationKey, licenseTypeKey, IppPath, true);

							// Install passes true as the final Activate argument where
							// ActivateHyPAS passes false; the controller's answer is appended as
							// an activation sub-operation of this package's result.
							_taskResultHelper.AppendHyPasSubOperation(result, activateResult, subOperationType, package.ApplicationName,
								package.ApplicationVersion);

							// We need to save information about activation only if it was successful
							// and real license key, not product id.
							if (activateResult.Result == Result.Success && activationKey.IsLiceseKey())
							{
								// Keyed by device and application ID; the official flag comes from
								// licenseType, not from the key itself.
								_deviceDataAccess.InsertOrUpdateHyPASActivationCache(deviceId,
												package.ApplicationId, activationKey, licenseType.IsOfficial());
							}
						}
					}
					catch (Exception exception)
					{
						// Maps the exception to a status code for the result and the detail
						// record.
						var statusInfo = exception.GetOperationStatusInfo();

						// Replaces the package result entirely, so sub-operations appended before
						// the exception are not part of it.
						result = new OperationExecutionResult()
						{
							Status = OperationExecutionStatus.Error,
							StatusInfo = statusInfo
						};

						_logger.LogError($"InstallHyPAS: Internal server error during installing HyPAS. Exception: {exception}");
					}
					finally
					{
						// The detail is always typed Install and carries result.Status and
						// StatusInfo, which come either from the install and activation steps or
						// from the catch block.
						subOperationDetailedJSONResults.Add(
							_taskResultHelper.CreateSubOperationDetail(SubOperationType.Install,
								result.Status, result.StatusInfo, package.ApplicationName,
								package.ApplicationVersion));

						var newProgress = initialProgress + step;
						// The callback therefore never receives 100 from this loop.
						if (newProgress < 100)
						{
							initialProgress = newProgress;
							updateOperationProgress(initialProgress);
						}
					}
				}
			}
			else
			{
				// This path returns without an OperationOutputResult.
				result = TaskResultHelper.GetErrorResult(SubOperationType.Install,
					OperationStatusInfo.InvalidHyPasId, "Packages are empty.", null, null, true);
				return result;
			}

			// Attaches every collected detail to the last package's result, so its top-level
			// Status reflects only that package while the list covers all of them.
			result.OperationOutputResult = new OperationDetailedJSONResult()
			{
				SubOperation = subOperationDetailedJSONResults
			};

			return result;
		}

		/// <summary>
		/// Upgrades the hyPAS.
		/// </summary>
		/// <param name="controller">The HyPAS controller.</param>
		/// <param name="deviceId">The device identifier.</param>
		/// <param name="parameters">The parameters.</param>
		/// <param name="updateOperationProgress">The update operation progress.</param>
		/// <returns></returns>
		public async Task<OperationExecutionResult> UpgradeHyPAS(IHyPASController controller,
			string deviceId, UpgradeParameters parameters, Action<int> updateOperationProgress)
		{
			// Starts non-null, though every path below replaces it before it is returned.
			OperationExecutionResult result = new OperationExecutionResult();

			_logger.LogDebug($"UpgradeHyPAS(\"{LogProtector.Hash(deviceId)}\", productIdOrLicenseKey) started");

			var subOperationDetailedJSONResults = new List<SubOperationDetailedJSONResult>();

			// Null or empty package IDs return an error before any progress is reported.
			if (parameters?.PackageIds != null && parameters.PackageIds.Count() > 0)
			{
				int initialProgress = 40;
				// Same progress scheme as installation: 40 plus an equal integer share of 60 per
				// package, never reported at 100.
				int step = (100 - initialProgress) / parameters.PackageIds.Count();

				updateOperationProgress(initialProgress);

				foreach (var packageId in parameters.PackageIds)
				{
					// Read outside the try block, so a storage failure here escapes the method
					// instead of becoming a per-package error.
					byte[] packageBody = await FileStorageServiceHelper.ReadBinaryAsync(packageId);

					// Also outside the try; its ApplicationName and ApplicationVersion label both
					// the result and the detail, and an exception from it escapes the method.
					var packageHelper = new PackageHelper(packageBody);

					try
					{
						var upgradeResult = controller.Upgrade(packageBody, IppPath);
						result = _taskResultHelper.BuildFromHyPasResult(upgradeResult,
							SubOperationType.Upgrade, packageHelper.ApplicationName, packageHelper.ApplicationVersion);
					}
					catch (Exception exception)
					{
						// The replacement result carries no name or version, but the detail below
						// still takes them from packageHelper.
						var statusInfo = exception.GetOperationStatusInfo();

						result = new OperationExecutionResult
						{
							Status = OperationExecutionStatus.Error,
							StatusInfo = statusInfo
						};

						_logger.LogError($"UpgradeHyPAS: Internal server error during upgrading HyPAS application. Exception: {exception}");
					}
					finally
					{
						// Runs after success or a caught error, so each package that was read and
						// parsed produces exactly one Upgrade detail.
						subOperationDetailedJSONResults.Add(
							_taskResultHelper.CreateSubOperationDetail(
								SubOperationType.Upgrade, result.Status, result.StatusInfo,
								packageHelper.ApplicationName, packageHelper.ApplicationVersion));

						var newProgress = initialProgress + step;
						if (newProgress < 100)
						{
							initialProgress = newProgress;
							updateOperationProgress(initialProgress);
						}
					}
				}
			}
			else
			{
				result = TaskResultHelper.GetErrorResult(
					SubOperationType.Upgrade,
					OperationStatusInfo.InvalidHyPasId,
					"Package ids are empty.",
					null, null, true);
				return result;
			}

			// As in installation, the returned object is the last package's result with all
			// details attached.
			result.OperationOutputResult = new OperationDetailedJSONResult()
			{
				SubOperation = subOperationDetailedJSONResults
			};

			return result;
		}

		/// <summary>
		/// Activates the hyPAS.
		/// </summary>
		/// <param name="controller">The HyPAS controller.</param>
		/// <param name="deviceId">The device identifier.</param>
		/// <param name="applicationId">The application identifier.</param>
		/// <param name="appName">The name of HyPAS application.</param>
		/// <param name="appVersion">The version of HyPAS application.</param>
		/// <param name="productIdOrLicenseKey">The product identifier or license key.</param>
		/// <param name="licenseType">The license type.</param>
		/// <returns></returns>
		public OperationExecutionResult ActivateHyPAS(IHyPASController controller,
			string deviceId, string applicationId, string appName, string appVersion, string productIdOrLicenseKey, HyPASLicenseType licenseType)
		{
			// The key or product ID is left out of the log; the device ID is hashed.
			_logger.LogDebug($"ActivateHyPAS(controller, \"{LogProtector.Hash(deviceId)}\", \"{applicationId}\", " +
							$"\"{appName}\", \"{appVersion}\", productIdOrLicenseKey, \"{licenseType}\") started");

			OperationExecutionResult result = new OperationExecutionResult();
			// Decided before validation so that validation errors are also reported under the
			// matching activation type.
			var subOperationType = licenseType.IsOfficial()
				? SubOperationType.ActivateOfficial
				: SubOperationType.ActivateTrial;

			try
			{
				// Validation.
				if (string.IsNullOrEmpty(deviceId))
				{
					// Validation errors return early; the finally block still logs the result.
					result = TaskResultHelper.GetErrorResult(subOperationType,
						OperationStatusInfo.ValueNotSet, "Device ID is not specified", null, null, true);

					return result;
				}

				if (string.IsNullOrEmpty(applicationId))
				{
					result = TaskResultHelper.GetErrorResult(
						subOperationType,
						OperationStatusInfo.InvalidHyPasId,
						"Application ID is not specified",
						null, null, true);

					return result;
				}

				string licenseKey = productIdOrLicenseKey;

				// Looked up once and used for both the license server request and the activation;
				// a missing device makes the serial number access throw, which the catch turns
				// into InternalServerError.
				var deviceInfo = _deviceDataAccess.GetDeviceBaseInfoLight(deviceId).SingleOrDefault();

				// Only product IDs go through GDPR consent and the license server; any other value
				// is used directly as the key.
				if (productIdOrLicenseKey.IsProductId())
				{
					// Check gdpr.
					if (!_systemDataAccess.GetSystemInformation().GdprAccepted)
					{
						result = _taskResultHelper.BuildSubOperationResult(subOperationType,
										OperationExecutionStatus.Error, OperationStatusInfo.PermissionForDataUsageNotGranted, appName, appVersion);
						return result;
					}

					// Overwrites licenseKey with the issued key, or with null on failure.
					var tmpResult = GetLicenseKeyByProductId(productIdOrLicenseKey, applicationId,
						deviceInfo.SerialNumber, out licenseKey, subOperationType);

					if (tmpResult.Status == OperationExecutionStatus.Error)
					{
						// Rewraps the license server error into a sub-operation result with the
						// application name and version.
						result = _taskResultHelper.BuildSubOperationResult(subOperationType, tmpResult.Status, tmpResult.StatusInfo, appName, appVersion);
						return result;
					}
				}

				// A null or empty key skips the format check and is passed to Activate as is.
				if (!string.IsNullOrEmpty(licenseKey))
				{
					if (licenseKey.IsLiceseKey())
					{
						licenseKey = Util.AdjustLicenseKey(licenseKey);
					}
					else
					{
						// The rejected key is hashed before logging.
						_logger.LogError($"Invalid license key format. \"{LogProtector.Hash(licenseKey)}\" was not recognized");

						result = _taskResultHelper.BuildSubOperationResult(subOperationType,
										OperationExecutionStatus.Error, OperationStatusInfo.InvalidLicenseKey, appName, appVersion);
						return result;
					}
				}

				var licenseTypeKey =
					HyPasConverterUtil.HyPASLicenseTypeConverter.Value.GetKey(licenseType);

				var activateResult = controller.Activate(deviceInfo.SerialNumber, applicationId, licenseKey,
					licenseTypeKey, IppPath, false);

				// Builds a fresh result from the controller answer instead of appending to an
				// existing one as installation does.
				result = _taskResultHelper.BuildFromHyPasResult(activateResult, subOperationType, appName, appVersion);

				// We need to save information about activation only if it was successful
				// and real license key, not product id.
				if (result.Status == OperationExecutionStatus.Ok && licenseKey.IsLiceseKey())
				{
					// The check above uses the built result's Ok status, where InstallHyPAS checks
					// the controller's Result.Success directly.
					_deviceDataAccess.InsertOrUpdateHyPASActivationCache(deviceId, applicationId, licenseKey, licenseType.IsOfficial());
				}
			}
			catch (Exception exception)
			{
				_logger.LogError($"ActivateHyPAS(controller, \"{LogProtector.Hash(deviceId)}\", " +
							$"\"{applicationId}\", productIdOrLicenseKey, \"{licenseType}\") has failed. Exception: {exception}");

				// Any exception, from data access, the license server or the controller, becomes
				// InternalServerError; the specific message is only in the log.
				result = _taskResultHelper.BuildSubOperationResult(subOperationType,
					OperationExecutionStatus.Error, OperationStatusInfo.InternalServerError, appName, appVersion);
			}
			finally
			{
				// Logs the final result on every path, including the early returns.
				_logger.LogDebug($"ActivateHyPAS(controller, \"{LogProtector.Hash(deviceId)}\", " +
							$"\"{applicationId}\", productIdOrLicenseKey, \"{licenseType}\") returned {result}");
			}

			return result;
		}

		/// <summary>
		/// Gets the license key by product identifier.
		/// </summary>
		/// <param name="productId">The product identifier.</param>
		/// <param name="functionCode">The function code.</param>
		/// <param name="serialNumber">The serial number.</param>
		/// <param name="licenseKey">The license key.</param>
		/// <param name="subOperationType">The suboperation type.</param>
		/// <returns></returns>
		private OperationExecutionResult GetLicenseKeyByProductId(
			string productId,
			string functionCode,
			string serialNumber,
			out string licenseKey,
			SubOperationType subOperationType)
		{
			// The product ID is never logged, and the serial number is hashed.
			_logger.LogDebug($"GetLicenseKeyByProductId(productId, \"{functionCode}\", " +
			                  $"\"{LogProtector.Hash(serialNumber)}\", out licenseKey) started");

			// Begins as an OK result; each failure path replaces it, so callers test for Error
			// status.
			var result = TaskResultHelper.GetOkResult(subOperationType);
			// Assigned first so the out parameter is null on every failure path, including
			// exceptions.
			licenseKey = null;

			try
			{
				// Get product information.
				var productInfo = _remoteLicenseServer.GetProductInformation(productId);
				// Step one: the server must know the product ID; its issue flag is converted to a
				// status code and also recorded as a detail value under "Issue flag".
				if (!productInfo.Success)
				{
					// Check the error.
					var taskStatusInfo = HyPasConverterUtil.LicenseInformationIssueFlagConverter.Value
						.GetValue(productInfo.IssueFlag);

					result = TaskResultHelper.GetErrorResult(subOperationType,
						taskStatusInfo, $"Error during check product ID from license server. Issue flag {productInfo.IssueFlag}", "Issue flag",
						productInfo.IssueFlag.ToString(), true);
					return result;
				}

				// Step two: the product's activation function code must match the application ID
				// exactly and case-sensitively, so "ABC" and "abc" do not match.
				if (string.CompareOrdinal(functionCode, productInfo.ActFnCode) != 0)
				{
					result = TaskResultHelper.GetErrorResult(
						subOperationType,
						OperationStatusInfo.License_InvalidPid,
						$"Product ID can not be used to activate {functionCode} HyPAS.",
						null,
						null,
						false);
					// The only early return here that logs an error itself; the others rely on the
					// debug log in the finally block.
					_logger.LogError($"GetLicenseKeyByProductId(productId, \"{functionCode}\", " +
						  $"\"{LogProtector.Hash(serialNumber)}\", out licenseKey) has failed." +
						$" The function code obtained from Product ID does not match the HyPAS ID.");
					return result;
				}

				// Issue license key by product ID.
				var issueLicenseKeyResponse = _remoteLicenseServer.IssueLicenseKey(serialNumber, productId);

				// Step three: only after both checks does the server issue a key for this serial
				// number and product ID.
				if (issueLicenseKeyResponse.Success)
				{
					licenseKey = issueLicenseKeyResponse.LicenseKey;
				}
				else
				{
					// Check the error.
					var taskStatusInfo = HyPasConverterUtil.LicenseKeyIssueFlagConverter.Value
						.GetValue(issueLicenseKeyResponse.IssueFlag);

					// The issue flag is converted with a different converter from the one used for
					// product information.
					result = TaskResultHelper.GetErrorResult(
						subOperationType,
						taskStatusInfo,
						$"Error during issuing a license key from license server by product ID. Issue flag {issueLicenseKeyResponse.IssueFlag}",
						"Issue flag",
						issueLicenseKeyResponse.IssueFlag.ToString(),
						true);
					return result;
				}
			}
			catch (Exception exception)
			{
				_logger.LogError($"GetLicenseKeyByProductId() has failed. Exception: {exception}");

				// Any exception maps to UnknownError and leaves licenseKey null.
				result = TaskResultHelper.GetErrorResult(
					subOperationType,
					OperationStatusInfo.UnknownError,
					"Unexpected error during generation the license key by product ID.",
					null,
					null,
					true);
			}
			finally
			{
				_logger.LogDebug($"GetLicenseKeyByProductId(productId, \"{functionCode}\", " +
					  $"\"{LogProtector.Hash(serialNumber)}\", out licenseKey) returned {result}");
			}

			return result;
		}

		/// <summary>
		/// Deactivates the hyPAS.
		/// </summary>
		/// <param name="controller">The HyPAS controller.</param>
		/// <param name="deviceId">The device identifier.</param>
		/// <param name="applications">Application info records.</param>
		/// <param name="uninstall">Uninstall identifier.</param>
		/// <returns></returns>
		public OperationExecutionResult DeactivateHyPAS(IHyPASController controller,
			string deviceId, IEnumerable<DeactivateHypasApplication> applications, bool uninstall = false)
		{
			_logger.LogDebug($"DeactivateHyPAS(\"{LogProtector.Hash(deviceId)}\", \"{applications.GetString()}\", " +
							$"\"{uninstall}\") started.");

			// One method serves both deactivation and uninstall; the flag selects the
			// sub-operation type and is passed on to the controller.
			var subOperationType = uninstall ? SubOperationType.Uninstall : SubOperationType.Deactivate;

			OperationExecutionResult result = new OperationExecutionResult();

			try
			{
				// Validate applications.
				string resultMessage = null;
				// The validator's message becomes both the log text and the error result text.
				if (!new DeactivateHypasApplicationValidator().IsValid(applications, out resultMessage))
				{
					_logger.LogError($"DeactivateHyPAS(\"{LogProtector.Hash(deviceId)}\", " +
							$"\"{applications.GetString()}\", \"{uninstall}\") has failed. {resultMessage}");

					result = TaskResultHelper.GetErrorResult(
						subOperationType,
						OperationStatusInfo.InvalidHyPasId,
						resultMessage,
						null,
						null,
						true);

					return result;
				}

				// A deferred LINQ query over the same application records; it is evaluated only
				// when enumerated.
				var packageIds = applications.Select(i => i.ApplicationId);

				// As in activation, a missing device makes the serial number access throw and the
				// catch returns an unknown error.
				var deviceInfo = _deviceDataAccess.GetDeviceBaseInfoLight(deviceId).SingleOrDefault();
				// All applications go to the controller in one call with the device serial number;
				// the true argument is fixed and uninstall is passed through.
				var deactivateResponse = controller.Uninstall(deviceInfo.SerialNumber, packageIds, IppPath, true, uninstall);

				// The controller responses and the original application records are both handed to
				// the builder to form the result.
				result = _taskResultHelper.BuildFromHyPasResults(deactivateResponse, applications, subOperationType);
			}
			catch (Exception exception)
			{
				_logger.LogError($"DeactivateHyPAS(\"{LogProtector.Hash(deviceId)}\", " +
						$"\"{applications.GetString()}\", \"{uninstall}\") has failed. Exception: {exception}");

				// The exception message is included in the result text, unlike ActivateHyPAS,
				// which returns only a status code.
				result = TaskResultHelper.GetUnknownError(subOperationType,
					"Internal server error during deactivation HyPAS. Exception message: " + exception.Message, true);
			}
			finally
			{
				// Logs the result on every path, including validation failures.
				_logger.LogDebug($"DeactivateHyPAS(\"{LogProtector.Hash(deviceId)}\", " +
							$"\"{applications.GetString()}\", \"{uninstall}\") returned {result}");
			}

			return result;
		}
	}
}
