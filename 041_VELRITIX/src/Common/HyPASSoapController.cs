/*
 * Drives HyPAS application management on a device over SOAP: installing or upgrading packages,
 * activating and deactivating licenses, uninstalling, listing and finding applications, and
 * checking install limits. The install, activation and uninstall operations run the same sequence:
 * honour a pending cancellation, check the device status, confirm two device properties read "ON",
 * log in, make the SOAP calls and log out at the end. The session token lives on the shared
 * service object, which Login sets and Logout clears, so the private helpers that issue SOAP calls
 * work only between the two. Install and uninstall requests return an operation id that is polled
 * until the device reports a final state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.HyPASController;
using VELRITIX.AccessDevice.HyPASController.Exceptions;
using VELRITIX.AccessDevice.HyPASController.Helpers;
using VELRITIX.AccessDevice.HyPASController.Helpers.Extensions;
using VELRITIX.AccessDevice.HyPASController.Models;
using VELRITIX.AccessDevice.HyPASController.Types;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using ResultExtension = VELRITIX.AccessDevice.HyPASController.Helpers.Extensions.ResultExtension;

using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE;

namespace Common
{
	/// <summary>
	/// Extends <see cref="HyPASBaseController"/> using the HTTP SOAP protocol.
	/// </summary>
	internal sealed class HyPasSoapController : HyPASBaseController
	{
		#region Fields

		/// <summary>
		/// Read once, when the type is initialized, from the feature state registered in the IoC
		/// container. When true, the token-based GetApplications throws on every failure instead of
		/// returning null.
		/// </summary>
		private static readonly bool _isFeatureAAE 
			= (IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet == FeatureSet.AAE);

		/// <summary>
		/// Each controller instance gets its own factory, which is used once in the constructor to
		/// build the SOAP client.
		/// </summary>
		private readonly IServiceFactory _serviceFactory = new ServiceClientFactory();

		/// <summary>
		/// SOAP client for HyPAS application management. Its UserToken is the session state shared
		/// by Login, every SOAP call made here and Logout, which clears it.
		/// </summary>
		private IHypasApplicationManagementService _service;
		/// <summary>
		/// Opens and ends device sessions: Login stores its token on _service, and Logout hands
		/// that token back to it.
		/// </summary>
		private ILoginController _loginController;

		#endregion

		/// <summary>
		/// Creates a new <see cref="HyPasSoapController"/> instance.
		/// </summary>
		public static IHyPASController Create(UserValue userValue, AdaptorParams adaptorParams, string modelName,
			int vendorId, int vendorProduct, bool isForceEnableProperties, ILogger logger)
		{
			// Only forwards to the constructor, with modelName moved to the first position to
			// match the constructor's parameter order.
			return new HyPasSoapController(modelName, userValue, adaptorParams, vendorId, vendorProduct, isForceEnableProperties, logger);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HyPasSoapController"/> class.
		/// </summary>
		/// <param name="modelName">Model name for which the service is being created.</param>
		/// <param name="userValue">The user value.</param>
		/// <param name="adaptorParams">The adaptor parameters.</param>
		/// <param name="vendorId">Vendor identifier</param>
		/// <param name="vendorProduct">Product descriptor</param>
		/// <param name="isForceEnableProperties">Set all device properties required for HyPAS usage</param>
		/// <param name="logger">The logger.</param>
		public HyPasSoapController(
			string modelName, UserValue userValue, AdaptorParams adaptorParams,
			int vendorId, int vendorProduct, bool isForceEnableProperties, ILogger logger)
			: base(modelName, userValue, adaptorParams, vendorId, vendorProduct, logger)
		{
			// The incoming flag is replaced here, so the block below that sets SSL and the port on
			// soapParams runs for every instance, whatever the caller passed.
			isForceEnableProperties = true;

			// The caller's adaptor parameters are switched to SSL on port 9091 before the login
			// controller is built from them below.
			adaptorParams.AdaptorSoapParams.IsUseSSL = true;
			adaptorParams.AdaptorSoapParams.SoapPort = 9091;

			// Copies the current SOAP settings from the base class's AdaptorParams. The SOAP
			// client further down is built from this object, not from the adaptorParams argument.
			var soapParams = new SoapParams(
				AdaptorParams.AdaptorSoapParams.Address,
				AdaptorParams.AdaptorSoapParams.IsUseSoap,
				AdaptorParams.AdaptorSoapParams.IsUseSSL,
				AdaptorParams.AdaptorSoapParams.SoapPort,
				AdaptorParams.AdaptorSoapParams.SoapTimeout,
				AdaptorParams.AdaptorSoapParams.User,
				AdaptorParams.AdaptorSoapParams.Password,
				AdaptorParams.AdaptorSoapParams.Version,
				AdaptorParams.AdaptorSoapParams.VersionSystem);

			// Because isForceEnableProperties was set to true above, this always applies the same
			// SSL and port values to soapParams before the client is created.
			if (isForceEnableProperties)
			{
				soapParams.IsUseSSL = true;
				soapParams.SoapPort = 9091;
			}

			// The login controller receives the adaptor parameters after the SSL and port changes
			// above.
			this._loginController = LoginController.GetLoginController(adaptorParams, this.ModelName, string.Empty);
			// The client is created from the Uri and timeout of soapParams. Login later attaches
			// the session token to this object.
			this._service = this._serviceFactory.GetHypasApplicationManagementService(soapParams.Uri, soapParams.SoapTimeout);

			this.Logger.LogDebug($"HyPASSoapController() created SOAP service with url = \"{this._service.Url}\"");
		}

		#region IHyPASController

		/// <summary>
		/// Install and upgrade share this path, and isInstall is only passed on to
		/// ValidateOperationPackage. The steps run in a fixed order: cancellation, package parsing,
		/// device status, the secure-protocol check and login, validation, the install request
		/// carrying the raw package bytes, and then polling until the device reports the install
		/// completed.
		/// </summary>
		protected override HyPasResult InstallOrUpgrade(byte[] package, string ippPath, bool isInstall)
		{
			this.Logger.LogDebug($"InstallOrUpgrade(\"{ippPath}\") operation started");

			HyPasResult result = new HyPasResult();
			// A pending cancellation returns before any device call, so no session is opened.
			if (this.IsCancelationPending)
			{
				this.Logger.LogDebug("InstallOrUpgrade() operation has been canceled");
				result.Cancel();
				return result;
			}

			// True only when the base class reports a maximum count of exactly 5. The flag is
			// handed to GetPackageInfo when the package is read.
			bool canInstallMobileApp = GetMaximumApplicationCount() == 5;

			PackageHelper ippPackageHelper = new PackageHelper(package);
			PackageInfo packageInfo = GetPackageInfo(ippPackageHelper, canInstallMobileApp, null);

			this.Logger.LogDebug($"InstallOrUpgrade(): package helper data: {ippPackageHelper}. Package information: \"{packageInfo}\"");
			// A package that cannot be read stops the operation before the device status is
			// checked or a session is opened.
			if (packageInfo == null)
			{
				this.Logger.LogError("InstallOrUpgrade() operation has failed. Can not retrieve package information");
				result.PackageError();
				return result;
			}

			string deviceStatus = GetDeviceStatus();

			// Any status that IsInstallableStatus rejects ends the operation here, with the status
			// text stored in the result.
			if (!IsInstallableStatus(deviceStatus))
			{
				this.Logger.LogError($"InstallOrUpgrade() operation has failed. \"{deviceStatus}\" device status is not installable");
				result.DeviceStatusError(deviceStatus);
				return result;
			}

			// The secure-protocol check sits in this first try, so its exceptions are mapped to a
			// result just like login failures, without calling Logout, because no session exists
			// yet.
			try
			{
				if (!this.IsProtocolIsSecured())
				{
					this.Logger.LogError("InstallOrUpgrade() has failed. Failed to send data with HTTPS. " +
						"SSL and Enhanced WSD over SSL should be enabled");
					result.HttpsError();
					return result;
				}

				// On success Login leaves the session token on _service for the SOAP calls below.
				this.Login();
			}
			catch (Exception loginEx)
			{
				this.Logger.LogError($"InstallOrUpgrade() has failed. Authentication error. Exception: {loginEx}");
				result = ExceptionMapper.ToHyPasResult(loginEx);
				return result;
			}

			// From here a session is open, so every exit, including the early returns, passes
			// through the finally block that logs out.
			try
			{

				// A FAILED validation result is returned as it stands, and the install request is
				// never sent.
				HyPasResult validationResult = this.ValidateOperationPackage(packageInfo, isInstall);
				if (validationResult.Result == Result.FAILED)
				{
					this.Logger.LogError($"InstallOrUpgrade() has failed. " +
						$"Validation result is {validationResult}");
					return validationResult;
				}

				install_hypas_applicationRequest request = new install_hypas_applicationRequest();
				request.application_data = new BINARY_DATA_TYPE();
				request.application_data.Value = package;

				// The device answers with a result code and an operation id, and the id is polled
				// afterwards to learn the outcome.
				var requestResult = this._service.install_hypas_application(request);

				// On HYPAS_OPERATION_COMPLETED the code goes on to poll the operation id. Any
				// other code is mapped into result and returned without polling.
				if (requestResult != null &&
					requestResult.result != RESULT_CODE_TYPE.HYPAS_OPERATION_COMPLETED)
				{
					this.Logger.LogWarning($"InstallOrUpgrade() has failed. " +
						$"Response result \"{requestResult.result}\"");

					ResultCodeMapper.HandleResult(requestResult.result, result);
					return result;
				}

				// notInserted is true here, so polling waits for install_status
				// HYPAS_INSTALL_COMPLETED. A timeout without it turns into an unknown error.
				result = CheckOperationResult(requestResult.id, true);
			}
			catch (Exception e)
			{
				this.Logger.LogError($"InstallOrUpgrade() operation has failed. Exception: {e}");

				result = ExceptionMapper.ToHyPasResult(e);
			}
			finally
			{
				// Logout also clears _service.UserToken, so the next operation must log in again.
				this.Logout(this._service.UserToken);
			}

			this.Logger.LogDebug($"InstallOrUpgrade(\"{ippPath}\") returned {result}");
			return result;
		}

		public override HyPasResult Activate(string serialNumber,
			string applicationId, string activationCode,
			ApplicationValue.EState activationType,
			string ippPath, bool isAfterInstall)
		{
			// Only a hash of the serial number appears in the log. The activation code and ippPath
			// are written as fixed words, not as their values.
			this.Logger.LogDebug($"Activate({LogProtector.Hash(serialNumber)}, {applicationId}, activationCode, {activationType}, ippPath, {isAfterInstall}) started");

			// The delegate returns true only when isAfterInstall is false. It is handed to the
			// base class with every progress report except the final one in the finally block.
			Func<bool> completeActivation = () => !isAfterInstall;
			this.OnProgressChanged(10, completeActivation);
			HyPasResult result = new HyPasResult();

			if (this.IsCancelationPending)
			{
				this.Logger.LogDebug("Activate() operation has been canceled");
				result.Cancel();
				return result;
			}

			// Runs before login, so a device in a status that is not installable is reported
			// without opening a session.
			string deviceStatus = GetDeviceStatus();
			if (!IsInstallableStatus(deviceStatus))
			{
				this.Logger.LogError($"Activate() operation has failed. \"{deviceStatus}\" device status is not installable");
				result.DeviceStatusError(deviceStatus);
				return result;
			}

			try
			{
				this.OnProgressChanged(30, completeActivation);

				if (!this.IsProtocolIsSecured())
				{
					this.Logger.LogError("Activate() operation has failed. Failed to send data with HTTPS. " +
						"SSL and Enhanced WSD over SSL should be enabled");
					result.HttpsError();
					return result;
				}

				this.OnProgressChanged(40, completeActivation);

				this.Login();
			}
			catch (Exception loginEx)
			{
				this.Logger.LogError($"Activate() operation has failed. Authentication error. Exception: {loginEx}");
				result = ExceptionMapper.ToHyPasResult(loginEx);
				return result;
			}

			// Once login has succeeded, every path through this block, including the early success
			// and error returns, reaches the finally block that reports 90 and logs out.
			try
			{
				this.OnProgressChanged(50, completeActivation);

				// Returns null when the device search does not complete or finds no entry, and
				// that is reported as not installed.
				var application = this.FindApplication(applicationId);

				if (application == null)
				{
					this.Logger.LogError($"Activate() operation has failed. Application has not been installed");
					result.NotInstalledError();
					return result;
				}

				// An application that is already activated counts as success without a call to the
				// device, whatever activationType was asked for.
				if (application.ApplicationState == ApplicationValue.EState.eActivated)
				{
					this.Logger.LogDebug($"Activate() returned success. \"{application.ApplicationName}\" application has been already activated");
					result.Success();
					return result;
				}

				// After an install, an application that is already in trial mode is reported as an
				// unknown error instead of being licensed again.
				if (isAfterInstall &&
					application.ApplicationState == ApplicationValue.EState.eTrialMode)
				{
					this.Logger.LogError($"Activate() operation has failed. \"{application.ApplicationName}\" " +
							$"application has been already activated in trial mode");
					result.UnknownError();
					return result;
				}

				// Only an explicit false from the device blocks a trial, and a missing value lets
				// the request through. A blocked trial is reported as trial limit exceeded when
				// RemainingTrialCounts is 0, and as not supported otherwise.
				if (activationType == ApplicationValue.EState.eTrialMode &&
					application.TrialLicenseCanBeEnabled.HasValue &&
					!application.TrialLicenseCanBeEnabled.Value)
				{
					this.Logger.LogError($"Activate() operation has failed. \"{application.ApplicationName}\" " +
						$"application does not allow trial license activation");

					if (application.RemainingTrialCounts == 0)
					{
						result.Result = Result.FAILED;
						result.Reason = Reason.HYPAS_APPLICATIONTRIALLIMITEXCEEDED;
					}
					else
					{
						ResultExtension.TrialActivationNotSupportedError(result);
					}

					return result;
				}

				// Dashes are stripped before sending, so "ABCD-EFGH-1234" goes out as
				// "ABCDEFGH1234". Null or blank codes are sent unchanged.
				if (!string.IsNullOrWhiteSpace(activationCode) && activationCode.Contains("-"))
				{
					activationCode = activationCode.Replace("-", string.Empty);
				}

				this.OnProgressChanged(70, completeActivation);

				activate_hypas_applicationRequest request = new activate_hypas_applicationRequest();
				request.application_number = applicationId;
				request.activation_key = activationCode;

				// Only eTrialMode asks for a trial license. Any other requested state sends a
				// normal license.
				request.license_type = activationType == ApplicationValue.EState.eTrialMode ?
					LICENSE_TYPE.TRIAL_LICENSE : LICENSE_TYPE.NORMAL_LICENSE;

				var requestResult = this._service.activate_hypas_application(request);

				// Activation is not polled, so the response code alone decides the result. A null
				// response leaves result as it was constructed.
				if (requestResult != null)
				{
					ResultCodeMapper.HandleResult(requestResult.result, result);

					if (requestResult.result != RESULT_CODE_TYPE.HYPAS_OPERATION_COMPLETED)
					{
						this.Logger.LogError($"Activate() operation has failed. " +
							$"Response result \"{requestResult.result}\"");
					}
				}
			}
			catch (Exception e)
			{
				this.Logger.LogError($"Activate() operation has failed. Exception: {e}");

				result = ExceptionMapper.ToHyPasResult(e);
			}
			finally
			{
				this.OnProgressChanged(90);
				this.Logout(this._service.UserToken);
				this.Logger.LogDebug($"Activate({LogProtector.Hash(serialNumber)}, {applicationId}, activationCode, {activationType}, ippPath, {isAfterInstall}) returned {result}");
			}

			return result;
		}

		/// <summary>
		/// Deactivation mirrors Activate: the same pre-checks and login, a lookup, and then one
		/// deactivate call whose response code is mapped directly, without polling.
		/// </summary>
		public override HyPasResult Deactivate(string serialNumber, string applicationId, string ippPath)
		{
			this.Logger.LogDebug($"Deactivate(\"{LogProtector.Hash(serialNumber)}\", \"{applicationId}\", \"{ippPath}\") started");
			this.OnProgressChanged(10);

			HyPasResult result = new HyPasResult();

			if (this.IsCancelationPending)
			{
				this.Logger.LogDebug("Deactivate() operation has been canceled");
				result.Cancel();
				return result;
			}

			string deviceStatus = GetDeviceStatus();

			if (!IsInstallableStatus(deviceStatus))
			{
				this.Logger.LogError($"Deactivate() operation has failed. \"{deviceStatus}\" device status is not installable");
				result.DeviceStatusError(deviceStatus);
				return result;
			}
			try
			{
				this.OnProgressChanged(30);

				if (!this.IsProtocolIsSecured())
				{
					this.Logger.LogError("Deactivate() operation has failed. Failed to send data with HTTPS. " +
						"SSL and Enhanced WSD over SSL should be enabled");
					result.HttpsError();
					return result;
				}

				this.OnProgressChanged(40);

				this.Login();
			}
			catch (Exception loginEx)
			{
				this.Logger.LogError($"Deactivate() operation has failed. Exception: {loginEx}");
				result = ExceptionMapper.ToHyPasResult(loginEx);
				return result;
			}

			try
			{
				this.OnProgressChanged(50);

				var application = this.FindApplication(applicationId);

				if (application == null)
				{
					this.Logger.LogError($"Deactivate() operation has failed. Application has not been not installed");
					result.NotInstalledError();
					return result;
				}

				// An application that is already inactive is returned as success without a device
				// call.
				if (application.ApplicationState == ApplicationValue.EState.eInactive)
				{
					this.Logger.LogError($"Deactivate() operation has failed. \"{application.ApplicationName}\" " +
						$"application has not been activated");
					result.Success();
					return result;
				}

				this.OnProgressChanged(60);

				deactivate_hypas_applicationRequest request = new deactivate_hypas_applicationRequest();
				request.application_number = applicationId;

				// No polling follows. The response code alone sets the result, and a null response
				// leaves result as it was constructed.
				var requestResult = this._service.deactivate_hypas_application(request);

				if (requestResult != null)
				{
					ResultCodeMapper.HandleResult(requestResult.result, result);

					if (requestResult.result != RESULT_CODE_TYPE.HYPAS_OPERATION_COMPLETED)
					{
						this.Logger.LogError($"Deactivate() operation has failed. " +
							$"Response result \"{requestResult.result}\"");
					}
				}
			}
			catch (Exception e)
			{
				this.Logger.LogError($"Deactivate(): operation has failed. Exception: {e}");

				result = ExceptionMapper.ToHyPasResult(e);
			}
			finally
			{
				// Progress is reported as 60 on every path that reaches this block, including
				// after errors, before the session is ended.
				this.OnProgressChanged(60);
				this.Logout(this._service.UserToken);
			}

			this.Logger.LogDebug($"Deactivate(\"{LogProtector.Hash(serialNumber)}\", \"{applicationId}\", \"{ippPath}\") returned {result}");
			return result;
		}

		/// <summary>
		/// Handles several applications under one session. Each id gets a pre-filled entry in the
		/// result map, so every id has a result even when the whole call stops early. For each
		/// application it can deactivate and then uninstall through the private overloads, which
		/// issue SOAP calls on the session already open, without their own login or logout.
		/// </summary>
		public override Dictionary<string, HyPasResult> Uninstall(string serialNumber, IEnumerable<string> applicationIds,
			string ippPath, bool deactivate, bool uninstall = true)
		{
			this.Logger.LogDebug($"Uninstall(\"{LogProtector.Hash(serialNumber)}\", \"{BasicHelper.GetString(applicationIds)}\", \"{ippPath}\", \"{deactivate}\", \"{uninstall}\") started");
			this.OnProgressChanged(10);

			Dictionary<string, HyPasResult> results = new Dictionary<string, HyPasResult>();
			// Duplicate ids make Dictionary.Add throw an ArgumentException here, before any device
			// call. applicationIds is enumerated several more times below, so it should yield the
			// same ids each time.
			foreach (var id in applicationIds)
			{
				results.Add(id, new HyPasResult());
			}

			// Every early exit sets the same outcome on every entry.
			if (this.IsCancelationPending)
			{
				this.Logger.LogDebug("Uninstall() operation has been canceled");
				foreach (var result in results)
				{
					result.Value.Cancel();
				}

				return results;
			}

			string deviceStatus = GetDeviceStatus();
			if (!IsInstallableStatus(deviceStatus))
			{
				this.Logger.LogError($"Uninstall() operation has failed. \"{deviceStatus}\" device status is not installable");
				foreach (var result in results)
				{
					result.Value.DeviceStatusError(deviceStatus);
				}
				return results;
			}

			try
			{
				this.OnProgressChanged(30);

				if (!this.IsProtocolIsSecured())
				{
					this.Logger.LogError("Uninstall() operation has failed. Failed to send data with HTTPS. " +
						"SSL and Enhanced WSD over SSL should be enabled");

					foreach (var result in results)
					{
						result.Value.HttpsError();
					}
					return results;
				}

				this.OnProgressChanged(40);

				this.Login();
			}
			catch (Exception e)
			{
				this.Logger.LogError($"Uninstall() operation has failed. Exception: {e}");
				// The keys are copied to an array first, so the loop does not assign into the
				// dictionary while enumerating it.
				string[] keys = results.Keys.ToArray();
				for (int i = 0; i < keys.Length; i++)
				{
					results[keys[i]] = ExceptionMapper.ToHyPasResult(e);
				}

				return results;
			}

			// The remaining 50 points of progress are split evenly over the applications with
			// integer division. For example, three ids give a step of 16, so reports of 66, 82 and
			// 98 follow before the final 100.
			uint progress = 50;
			uint progressStep = (uint)((100 - progress) / applicationIds.Count());
			this.OnProgressChanged(progress);

			// Each application is handled in its own try, so an exception stores a mapped result
			// for that id and the loop moves on to the next one.
			foreach (var applicationId in applicationIds)
			{
				string appId = applicationId;
				ApplicationValue application = null;
				HyPasResult result = new HyPasResult();
				try
				{
					application = FindApplication(applicationId);

					// With deactivate set, a missing application is recorded as not installed and
					// skipped. An inactive one counts as already deactivated, and any other state
					// goes to the private Deactivate, which sends the request and maps its code.
					if (deactivate)
					{
						if (application == null)
						{
							this.Logger.LogError($"Uninstall() operation has failed. Application has not been not installed");
							result.NotInstalledError();
							results[applicationId] = result;
							continue;
						}

						if (application.ApplicationState == ApplicationValue.EState.eInactive)
						{
							this.Logger.LogError($"Uninstall() succeed for \"{application.ApplicationName}\" application with \"{application.ApplicationID}\" ID which is not activated on the device.");
							result.Success();
						}
						else
						{
							result = this.Deactivate(applicationId);
						}
					}

					// Uninstall is skipped when deactivation failed, which leaves the deactivation
					// result as the entry for that id.
					if (uninstall && result.Result != Result.FAILED)
					{

						// application comes from the lookup at the start of this iteration, made
						// before any deactivation.
						if (application == null)
						{
							this.Logger.LogError($"Uninstall() has succeed when trying to uninstall application which is not installed on the device");
							result.NotInstalledError();
							results[applicationId] = result;
							continue;
						}

						// The private overload sends the uninstall request and polls its operation
						// id. Its own exceptions come back as a mapped result rather than being
						// thrown.
						result = this.Uninstall(applicationId);
					}

					if (result != null)
					{
						results[applicationId] = result;
					}

					// This check keeps the reported progress at or below 100.
					var calcProgress = progress + progressStep;
					if (calcProgress <= 100)
					{
						progress = calcProgress;
						this.OnProgressChanged(progress);
					}
				}
				catch (Exception e)
				{
					this.Logger.LogError($"Uninstall(): operation has failed. Exception: {e}");
					results[appId] = ExceptionMapper.ToHyPasResult(e);
				}

			}

			this.OnProgressChanged(100);

			// The session is ended once, after all applications, and Logout clears the token on
			// _service.
			this.Logout(this._service.UserToken);

			this.Logger.LogDebug($"Uninstall(\"{LogProtector.Hash(serialNumber)}\", \"{BasicHelper.GetString(applicationIds)}\", \"{ippPath}\", \"{deactivate}\", \"{uninstall}\") returned {results}");
			return results;
		}


		/// <summary>
		/// Like the other operations, this overload logs out when it finishes.
		/// </summary>
		public override HyPasResult Uninstall(string applicationId, string ippPath)
		{
			// Unlike the other operations, the device status check sits inside the outer try. Its
			// exceptions are therefore mapped into the result, and the finally block with Logout
			// also runs on exits that happen before Login.
			this.Logger.LogDebug($"Uninstall(\"{applicationId}\", \"{ippPath}\") started");

			HyPasResult result = new HyPasResult();

			if (this.IsCancelationPending)
			{
				this.Logger.LogDebug("Uninstall() operation has been canceled.");
				result.Cancel();
				return result;
			}

			try
			{
				string deviceStatus = GetDeviceStatus();

				if (!IsInstallableStatus(deviceStatus))
				{
					this.Logger.LogError($"Uninstall() operation has failed. \"{deviceStatus}\" device status is not installable");
					result.DeviceStatusError(deviceStatus);
					return result;
				}

				try
				{
					if (!this.IsProtocolIsSecured())
					{
						this.Logger.LogError("Uninstall() has failed. Failed to send data with HTTPS. " +
							"SSL and Enhanced WSD over SSL should be enabled");
						result.HttpsError();
						return result;
					}

					this.Login();
				}
				catch (Exception loginEx)
				{
					this.Logger.LogError($"Uninstall() has failed. Exception: {loginEx}");
					result = ExceptionMapper.ToHyPasResult(loginEx);
					return result;
				}

				// The lookup runs after login, and an id the device does not know ends the
				// operation as not installed.
				ApplicationValue application = FindApplication(applicationId);

				if (application == null)
				{
					this.Logger.LogError($"Uninstall() operation has failed. Application with \"{applicationId}\" ID has not been installed");
					result.NotInstalledError();
					return result;
				}

				this.OnProgressChanged(70);

				uninstall_hypas_applicationRequest request = new uninstall_hypas_applicationRequest();
				request.application_number = applicationId;

				var requestResult = this._service.uninstall_hypas_application(request);

				if (requestResult != null)
				{
					ResultCodeMapper.HandleResult(requestResult.result, result);
					if (requestResult.result != RESULT_CODE_TYPE.HYPAS_OPERATION_COMPLETED)
					{
						this.Logger.LogError($"Uninstall() operation has failed. " +
							$"Response result \"{requestResult.result}\"");
						return result;
					}
				}

				// Polling uses notInserted false, so the first completed status ends the wait.
				result = this.CheckOperationResult(requestResult.id);
				this.OnProgressChanged(80);
			}
			catch (Exception e)
			{
				this.Logger.LogError($"Uninstall() has failed. Exception: {e}");
				result = ExceptionMapper.ToHyPasResult(e);
			}
			finally
			{
				this.OnProgressChanged(100);
				this.Logout(this._service.UserToken);
			}

			this.Logger.LogDebug($"Uninstall(\"{applicationId}\", \"{ippPath}\") operation returns {result}");
			return result;
		}

		/// <summary>
		/// Opens its own session and asks for the application count first, enumerating only when
		/// the device reports a positive count, so otherwise the list stays empty. Every exception,
		/// including the not-secured one thrown here, leaves as a HyPAS exception through
		/// ExceptionMapper, and Logout runs in the finally block.
		/// </summary>
		public override List<ApplicationValue> GetApplications()
		{
			this.Logger.LogDebug("GetInstalledApplications() started");
			List<ApplicationValue> installedList = new List<ApplicationValue>();

			try
			{
				if (!this.IsProtocolIsSecured())
				{
					this.Logger.LogError("GetApplications: Failed to send data with HTTPS. " +
						"SSL and Enhanced WSD over SSL should be enabled");

					throw new HyPASControllerException("hypas_result_failed_to_send_data_with_https");
				}

				this.Login();
				this.Logger.LogDebug("GetInstalledApplications operation has been loggined");
				//Get the number about installed applications
				var getCountApplicationsResponse = this._service.get_hypas_application_count(
					new get_hypas_application_countRequest());

				// A null, failed or unspecified count is treated like zero, which gives an empty
				// list instead of an error.
				if (getCountApplicationsResponse != null
				   && getCountApplicationsResponse.result == RESULT_CODE_TYPE.HYPAS_OPERATION_COMPLETED
				   && getCountApplicationsResponse.countSpecified
				   && getCountApplicationsResponse.count > 0)
				{
					installedList = this.GetUserApplications();
				}
			}
			catch (Exception exc)
			{
				throw ExceptionMapper.ToHyPasException(exc);
			}
			finally
			{
				this.Logout(this._service.UserToken);
				this.Logger.LogDebug("GetInstalledApplications() finished");
			}

			return installedList;
		}

		/// <summary>
		/// Works with a token supplied by the caller and does no login or logout of its own. On any
		/// failure it returns null, or it throws when _isFeatureAAE is set.
		/// </summary>
		public override List<ApplicationValue> GetApplications(USERTOKEN_ENTRY userToken)
		{
			this.Logger.LogDebug("GetApplications(): Start obtaining HyPAS applications via SOAP");
			try
			{
				// SOAP checks
				if (!this.IsProtocolIsSecured())
				{
					this.Logger.LogError("GetApplications: Failed to send data with HTTPS. " +
						"SSL and Enhanced WSD over SSL should be enabled");

					if (_isFeatureAAE)
					{
                        throw new HyPASControllerException("Unable to obtain HyPAS applications via SOAP: " +
                                                           "SSL and Enhanced WSD over SSL should be enabled");
					}
						
					return null; // null = "Unable to obtain via SOAP" (empty list means "Nothing to return")
				}

				// validate user token
				if (userToken == null)
				{
					this.Logger.LogWarning("GetApplications(): Provided user token is empty");
					if (_isFeatureAAE)
					{
                        throw new HyPASControllerException("Unable to obtain HyPAS applications via SOAP: " +
                                                           "provided user token is empty");
					}
						
					return null; // null = "Unable to obtain via SOAP" (empty list means "Nothing to return")
				}
				// Nothing here clears the token again. The next Login on this instance replaces
				// it, and the next Logout clears it.
				this._service.UserToken = userToken;
				this.Logger.LogDebug("GetApplications(): Used provided user token");
					
				var getCountApplicationsResponse = this._service.get_hypas_application_count(new get_hypas_application_countRequest());

				if (getCountApplicationsResponse != null
					&& getCountApplicationsResponse.result == RESULT_CODE_TYPE.HYPAS_OPERATION_COMPLETED
					&& getCountApplicationsResponse.countSpecified)
				{
					// get user apps if exist or return empty list otherwise
					List<ApplicationValue> userApps = new List<ApplicationValue>(); // empty list
					if (getCountApplicationsResponse.count > 0)
					{
						userApps = this.GetUserApplications();
					}
					this.Logger.LogDebug($"GetApplications(): Finished. Found {userApps?.Count} applications");
					return userApps;
				}
			}
			catch (Exception ex)
			{
				this.Logger.LogError("GetApplications(): Exception occurred during obtaining HyPas applications: " + ex);
				if(_isFeatureAAE)
				{
					throw ex;
				}
					
				return null; // null = "Unable to obtain via SOAP" (empty list means "Nothing to return")
			}
            // Reached when the count response is null, did not complete, or carries no count.
            this.Logger.LogWarning("GetApplications(): Finished. Unable to obtain HyPas applications");
			if(_isFeatureAAE)
			{
				throw new HyPASControllerException("Unable to obtain HyPAS applications via SOAP");
			}
				
			return null; // null = "Unable to obtain via SOAP" (empty list means "Nothing to return")
		}


		#endregion

		/// <summary>
		/// Gets Hypas applications that installed in the device.
		/// </summary>
		/// <returns>localized list of installed HyPAS applications</returns>
		private List<ApplicationValue> GetUserApplications()
		{
			// Runs in three steps: create an enumeration handle, read pages with that handle until
			// a code other than COMPLETED arrives, and then destroy the handle. It needs a session
			// token on _service. Null entries are skipped, and the others are converted with the
			// cached application converter.
			List<ApplicationValue> installedList = new List<ApplicationValue>();

			//Create the enumeration request
			var enumerationResponse = this._service.create_hypas_application_enumeration(
				new create_hypas_application_enumerationRequest());

			// A missing handle or a code other than completed throws before any page is read.
			if (enumerationResponse == null
			   || !enumerationResponse.enumerationSpecified
			   || enumerationResponse.result != RESULT_CODE_TYPE.HYPAS_OPERATION_COMPLETED)
			{
				this.Logger.LogDebug($"GetInstalledApplications(): enumerationResponse.result = {enumerationResponse?.result}");
				throw new HyPASControllerException("exc_unexpected");
			}

			//Retrieve the enumerated list
			bool isEnd;
			// Every request sends the same enumeration handle, and the loop relies on each
			// response code to tell whether more entries remain.
			do
			{
				var request = new get_hypas_application_listRequest();
				request.enumeration = enumerationResponse.enumeration;

				var enumerationResult = this._service.get_hypas_application_list(request);

				// HYPAS_OPERATION_END marks the last page, and that page may still carry entries,
				// so its entries are collected as well. Any other code adds no entries and also
				// ends the loop.
				isEnd = enumerationResult.result != RESULT_CODE_TYPE.HYPAS_OPERATION_COMPLETED;

				if (enumerationResult.result == RESULT_CODE_TYPE.HYPAS_OPERATION_COMPLETED
				   || enumerationResult.result == RESULT_CODE_TYPE.HYPAS_OPERATION_END)
				{
					if (enumerationResult.hypas_application != null)
					{
						foreach (HYPAS_APPLICATION_ENTRY entry in enumerationResult.hypas_application)
						{
							if (entry != null)
							{
								installedList.Add(ConverterCache.ApplicationConverter.Value.ToData(entry));
							}
						}
					}
				}
			}
			while (!isEnd);

			//Destroy the enumeration list
			var destroyRequest = new destroy_hypas_application_enumerationRequest();
			destroyRequest.enumeration = enumerationResponse.enumeration;

			var destroyResponse = this._service.destroy_hypas_application_enumeration(destroyRequest);

			// Destroy is reached only when paging ended without an exception. A failed destroy
			// throws even though the list was read in full.
			if (destroyResponse == null
			   || destroyResponse.result != RESULT_CODE_TYPE.HYPAS_OPERATION_COMPLETED)
			{
				throw new HyPASControllerException("exc_unexpected");
			}

			return installedList;
		}

		/// <summary>
		/// Makes one search by id and returns null when the response is null, did not complete, or
		/// holds no entry. It uses whatever token _service holds, so the operations here call it
		/// after Login.
		/// </summary>
		public ApplicationValue FindApplication(string applicationId)
		{
			ApplicationValue result = null;

			search_hypas_application_by_idRequest searchRequest = new search_hypas_application_by_idRequest();
			searchRequest.application_number = applicationId;

			var searchResult = this._service.search_hypas_application_by_id(searchRequest);

			if (searchResult != null
			   && searchResult.result == RESULT_CODE_TYPE.HYPAS_OPERATION_COMPLETED
			   && searchResult.hypas_application != null)
			{
				result = ConverterCache.ApplicationConverter.Value.ToData(searchResult.hypas_application);
			}

			return result;
		}

		/// <summary>
		/// Starts from FAILED/UNKNOWN, and that value is returned unchanged when either the
		/// maximum-number call or the count call does not complete.
		/// </summary>
		protected override HyPasResult ValidateInstallPackage(PackageInfo packageInfo)
		{
			HyPasResult result = new HyPasResult()
			{
				Result = Result.FAILED,
				Reason = Reason.UNKNOWN
			};

			get_hypas_application_maximum_numberResponse response = this._service.get_hypas_application_maximum_number(new get_hypas_application_maximum_numberRequest());
			if (response.result == RESULT_CODE_TYPE.HYPAS_OPERATION_COMPLETED)
			{
				get_hypas_application_countResponse countResponse = this._service.get_hypas_application_count(new get_hypas_application_countRequest());
				// A number field the device leaves unspecified counts as 0, so a device that
				// reports no mobile maximum refuses every mobile package below.
				int maxApps = response.numberSpecified ? response.number : 0;
				int maxMobileApps = response.number_for_mobileSpecified ? response.number_for_mobile : 0;
				int currentApps = countResponse.countSpecified ? countResponse.count : 0;
				if (countResponse.result == RESULT_CODE_TYPE.HYPAS_OPERATION_COMPLETED)
				{
					result.Success();

					int currentNormalApps = 0;
					int currentMobileApps = 0;
					List<ApplicationValue> apps = new List<ApplicationValue>();
					// Applications are enumerated only for a positive count. The normal count is
					// the total minus those whose category contains MobileApplication. For
					// example, a count of 4 with one mobile app gives 3 normal apps, so with a
					// normal maximum of 5 a normal package passes.
					if (currentApps > 0)
					{
						apps = this.GetUserApplications();
						currentMobileApps = apps.Count(IsMobile);
						currentNormalApps = currentApps - currentMobileApps;
					}

					// The duplicate check comes before the limits: a package that matches an
					// installed application through AppPackageComparer gets
					// ApplicationAlreadyInstalled. When the count is 0 the list is empty, so this
					// never matches.
					if (apps.Any(app => AppPackageComparer.Compare(packageInfo, app)))
					{
						result.ApplicationAlreadyInstalled();
					}
					else if (packageInfo.IsMobile)
					{
						// A mobile package is judged only against the mobile maximum, so with a
						// maximum of 0 none can be installed.
						if (currentMobileApps < maxMobileApps)
						{
							result.Success();
						}
						else
						{
							result.MobileApplicationExceedInstallLimitError();
						}
					}
					else if (currentNormalApps < maxApps)
					{
						result.Success();
					}
					else
					{
						if (packageInfo.IsMobile)
						{
							if (maxMobileApps == 0 && maxApps > 0)
							{
								result.ApplicationTypeNoteSupported();
							}
							else if (maxMobileApps == 0)
							{
								result.MobileApplicationExceedInstallLimitError();
							}
						}
						else
						{
							// For a normal package at its limit: a device with no normal slots but
							// some mobile slots gets type not supported, one with no slots at all
							// gets the mobile-limit error, and any other device gets maximum
							// reached.
							if (maxApps == 0 && maxMobileApps > 0)
							{
								result.ApplicationTypeNoteSupported();
							}
							else if (maxApps == 0)
							{
								result.MobileApplicationExceedInstallLimitError();
							}
							else
							{
								result.MaximumApplicationReachedError();
							}
						}
					}

					this.Logger.LogDebug($"ValidateInstallPackage(). Current apps count: {currentApps}, normal HyPAS count: {currentNormalApps}, normal HyPAS max count: {maxApps} " +
						$"HyPAS for mobile count: {currentMobileApps}, HyPAS for mobile max count: {maxMobileApps}");
				}
			}

			return result;
		}

		/// <summary>
		/// Only checks that the application exists on the device. Otherwise the result stays
		/// NO_RESULT/NONE, which is not FAILED.
		/// </summary>
		protected override HyPasResult ValidateUpgradePackage(string applicationId)
		{
			HyPasResult result = new HyPasResult() { Result = Result.NO_RESULT, Reason = Reason.NONE };
			var application = this.FindApplication(applicationId);
			if (application == null)
			{
				result.Result = Result.FAILED;
				result.Reason = Reason.NOT_INSTALLED;
			}

			return result;
		}

		/// <summary>
		/// Reads two device properties through the base device controller. Both must be returned
		/// and read "ON" in any letter case for the result to be true, and the second is read only
		/// when the first passes.
		/// </summary>
		private bool IsProtocolIsSecured()
		{
			bool result = false;

			try
			{
				var soapPort = (RequestResult)this.DeviceControllerInstance.GetProperty(10200);
				result = soapPort.IsSuccess() && soapPort.getValue().ToString().ToUpper().Equals("ON");

				this.Logger.LogDebug($"IsSecuredProtocolEnabled: Is SSL enabled: {result}");

				if (result)
				{
					soapPort = (RequestResult)this.DeviceControllerInstance.GetProperty(10234);
					result = !soapPort.isError() && soapPort.getValue().ToString().ToUpper().Equals("ON");
					this.Logger.LogDebug($"IsSecuredProtocolEnabled: Is Enhanced WSD over SSL enabled: {result}");
				}
			}
			catch (Exception ex)
			{
				// Connection errors and UNEXPECTED_RESPONSE messages are rethrown as
				// ProtocolViolationException, and other exceptions are rethrown unchanged. The
				// operations call this inside their login try, where ExceptionMapper turns both
				// into results.
				if ((ex is DeviceControllerException && ex.Message == "Connection error")
					|| ex.Message == "UNEXPECTED_RESPONSE")
				{
					throw new ProtocolViolationException();
				}
				else
				{
					throw;
				}
			}

			return result;
		}

		/// <summary>
		/// Throws exc_unexpected when the service has been dropped, for example after CleanUp. On
		/// success the token from the login controller is stored on _service. Every other failure
		/// clears the token and leaves as a HyPASControllerException.
		/// </summary>
		private void Login()
		{
			this.Logger.LogDebug("Login() started");
			if (this._service == null)
			{
				this.Logger.LogError("Login(): service = null");
				throw new HyPASControllerException("exc_unexpected");
			}

			// The exceptions thrown from the switch are also caught below and rethrown by type.
			// Being HyPASControllerException, they match neither WebException nor the HTTPS types,
			// so they leave as auth_fail.
			try
			{
				LoginResult loginResponse = this._loginController.Login(true);

				switch (loginResponse.ResultCode)
				{
					case LoginResult.LoginResultCodeType.Success:

						this._service.UserToken = loginResponse.UserToken;
						break;

					// The login answers InternalError when get_authentication_status fails; failed logins fall to auth_fail.
					case LoginResult.LoginResultCodeType.InternalError:
						throw new HyPASControllerException("exc_unexpected");

					default:
						this.Logger.LogError($"Login(): loginResponse.result = {loginResponse.ResultCode}");
						this._service.UserToken = null;

						throw new HyPASControllerException("auth_fail");
				}
			}
			catch (Exception ex)
			{
				this._service.UserToken = null;
				this.Logger.LogError($"Login() has failed. Exception: {ex}");

				// Among web exceptions only timeouts and connection failures map to exc_timeout,
				// and other statuses continue to the checks below.
				if (ex is WebException webException)
				{
					if (webException.Status == WebExceptionStatus.Timeout
						|| webException.Status == WebExceptionStatus.ConnectFailure)
					{
						throw new HyPASControllerException("exc_timeout");
					}
				}

				if (ex is HTTPSSoapClientException || ex is ProtocolViolationException)
				{
					throw new HyPASControllerException("hypas_result_failed_to_send_data_with_https");
				}
				else
				{
					throw new HyPASControllerException("auth_fail");
				}
			}

			this.Logger.LogDebug("Login() operation finished");
		}

		/// <summary>
		/// Clears _service.UserToken in the finally block whether or not the remote logout
		/// succeeds, and skips the remote call for a null token. Failures are mapped and rethrown,
		/// so when a caller's finally block calls this, the exception replaces that caller's
		/// result. The return value is always false.
		/// </summary>
		private bool Logout(USERTOKEN_ENTRY userToken)
		{
			this.Logger.LogDebug("Logout() started");
			bool result = false;
			try
			{
				if (userToken != null)
				{
					// Unsubscribe
					this._loginController.Logout(userToken);
				}
			}
			catch (Exception exc_servicenotavailable)
			{
				this.Logger.LogError($"Logout() has failed. Exception: {exc_servicenotavailable}");
				throw ExceptionMapper.ToHyPasException(exc_servicenotavailable);
			}
			finally
			{
				this.Logger.LogDebug("Logout() finished");
				this._service.UserToken = null;
			}
			return result;
		}

		/// <summary>
		/// Drops both references. Afterwards Login throws exc_unexpected because of its null check
		/// on _service.
		/// </summary>
		public override void CleanUp()
		{
			if (this._loginController != null)
			{
				this._loginController = null;
			}

			if (this._service != null)
			{
				this._service = null;
			}
		}

		/// <summary>
		/// Sends one deactivate request on the session already open, with no login, logout or
		/// polling. A null response leaves result as it was constructed.
		/// </summary>
		private HyPasResult Deactivate(string applicationId)
		{
			HyPasResult result = new HyPasResult();
			var deactivationRequest = new deactivate_hypas_applicationRequest();
			deactivationRequest.application_number = applicationId;

			var deactivationResponse = this._service.deactivate_hypas_application(deactivationRequest);

			if (deactivationResponse != null)
			{
				ResultCodeMapper.HandleResult(deactivationResponse.result, result);

				if (deactivationResponse.result != RESULT_CODE_TYPE.HYPAS_OPERATION_COMPLETED)
				{
					this.Logger.LogError($"Deactivate() operation has failed. " +
						$"Response result \"{deactivationResponse.result}\"");
				}
			}

			return result;
		}

		/// <summary>
		/// Sends the uninstall request and then polls the returned id with notInserted false.
		/// Exceptions from either step are mapped into the result, so the batch loop can continue.
		/// </summary>
		private HyPasResult Uninstall(string applicationId)
		{
			HyPasResult result = new HyPasResult();
			try
			{
				var request = new uninstall_hypas_applicationRequest()
				{
					application_number = applicationId
				};

				var response = this._service.uninstall_hypas_application(request);

				if (response != null)
				{
					ResultCodeMapper.HandleResult(response.result, result);

					if (response.result != RESULT_CODE_TYPE.HYPAS_OPERATION_COMPLETED)
					{
						this.Logger.LogError($"Uninstall() operation has failed. " +
							$"Response result \"{response.result}\"");
						return result;
					}
				}

				result = this.CheckOperationResult(response.id);
			}
			catch (Exception e)
			{
				this.Logger.LogError($"Uninstall() has failed. Exception: {e}");
				result = ExceptionMapper.ToHyPasResult(e);
			}

			return result;
		}

		/// <summary>
		/// Polls the install status of an operation id, then maps the last result code seen. A
		/// FAILED code on a device with neither an SD card nor a hard disk available is reported as
		/// an external storage error.
		/// </summary>
		private HyPasResult CheckOperationResult(int id, bool notInserted = false)
		{
			HyPasResult result = new HyPasResult();
			this.Logger.LogDebug($"CheckOperationResult(\"{id}\", {notInserted}) started. " +
				$"Polling configuration: interval=\"{this.PollingInterval}\", timeout=\"{this.PollingTimeout}\"");

			RESULT_CODE_TYPE resultCode = RESULT_CODE_TYPE.HYPAS_OPERATION_COMPLETED;
			// A timeout of 0 or less skips polling entirely, so the code stays COMPLETED and is
			// mapped as success.
			bool finished = this.PollingTimeout <= 0;
			// The counter adds PollingInterval while the sleep uses seconds, so the timeout is
			// measured in seconds. For example, an interval of 5 and a timeout of 60 give up to 12
			// checks at i = 0, 5, … 55, and each check that is not finished is followed by a
			// 5-second sleep.
			for (int i = 0; i < this.PollingTimeout; i += this.PollingInterval)
			{
				if (this.HasOperationFinished(id, notInserted, out resultCode))
				{
					finished = true;
					break;
				}

				Thread.Sleep(TimeSpan.FromSeconds(this.PollingInterval));
			}

			ResultCodeMapper.HandleResult(resultCode, result);
			// For an install that never reached HYPAS_INSTALL_COMPLETED while the device kept
			// answering completed, the mapped success becomes an unknown error.
			if (!finished && notInserted && resultCode == RESULT_CODE_TYPE.HYPAS_OPERATION_COMPLETED)
			{
				result.UnknownError();
			}

			if (resultCode == RESULT_CODE_TYPE.HYPAS_OPERATION_FAILED
			   && !this.DeviceControllerInstance.IsSdCardAvailable() && !this.DeviceControllerInstance.IsHardDiskAvailable())
			{
				result.ExternalStorageError();
			}

			this.Logger.LogDebug($"CheckOperationResult(\"{id}\", {notInserted}) returned {result}");
			return result;
		}

		/// <summary>
		/// Sends one status request. The result code is passed out even when the operation has not
		/// finished, so after a timeout CheckOperationResult maps the last code it saw.
		/// </summary>
		private bool HasOperationFinished(int id, bool notInserted, out RESULT_CODE_TYPE resultCode)
		{
			var statusRequest = new check_hypas_application_install_statusRequest
			{
				id = id
			};

			var statusResult = this._service.check_hypas_application_install_status(statusRequest);

			resultCode = statusResult.result;

			return HasOperationFinished(statusResult, notInserted);
		}

		/// <summary>
		/// Any code other than completed counts as finished, so a failure ends polling at once. A
		/// completed code counts as finished only when not waiting for an install, or when
		/// install_status is specified and equals HYPAS_INSTALL_COMPLETED.
		/// </summary>
		private static bool HasOperationFinished(check_hypas_application_install_statusResponse statusResult, bool notInserted)
		{
			bool result = false;

			if (statusResult.result == RESULT_CODE_TYPE.HYPAS_OPERATION_COMPLETED)
			{
				if (notInserted)
				{
					result = statusResult.install_statusSpecified &&
							 statusResult.install_status == INSTALL_STATUS_TYPE.HYPAS_INSTALL_COMPLETED;
				}
				else
				{
					result = true;
				}
			}
			else if (statusResult.result != RESULT_CODE_TYPE.HYPAS_OPERATION_COMPLETED)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// An application with a null category is not counted as mobile.
		/// </summary>
		private static bool IsMobile(ApplicationValue arg)
		{
			return arg.Category != null &&
				   arg.Category.Contains(Category.MobileApplication);
		}
	}
}
