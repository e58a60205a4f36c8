/*
 * Runs SCEP certificate operations for a worker: an operation type arriving through
 * ExecuteRequestedOperation is routed to one private handler, which calls ISCEPWorkerService and
 * turns the service's OperationStatusInfo into an OperationExecutionResult through
 * CreateOperationResult. Handlers that take a while report progress through the caller's callback,
 * usually a start state, then intermediate states, then Finished. Renewal results are also written
 * to the audit log per certificate. Most results carry an AdditionalParams dictionary keyed by
 * device id, built by the SetRenew/SetUnenroll helper overloads from thumbprints, slots, counts or
 * enrollment counters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.SCEPCertificates;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Client;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.Communication.Helpers;    
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using Newtonsoft.Json;
using VELRITIX.Worker.SCEP.Services;

namespace VELRITIX.Worker.SCEP.Controllers
{
	/// <summary>
	/// Abstract and self-referencing: a concrete subclass passes itself as T, so the base class and
	/// the injected logger are typed to that subclass.
	/// </summary>
	public abstract class SCEPWorkerController<T> : WorkerDependendController<T> where T : SCEPWorkerController<T>
	{
		/// <summary>
		/// Does the real certificate work; every handler except the default branch delegates to it.
		/// </summary>
		private readonly ISCEPWorkerService _scepWorkerService;
		/// <summary>
		/// Used only by RenewCertificates, to record one audit event per certificate.
		/// </summary>
		private readonly IAuditLogManager _auditLogManager;

		protected SCEPWorkerController(
			IRequestContainer requestContainer,
			ISCEPWorkerService scepWorkerService,
			ILogger<T> logger,
			IAuditLogManager auditLogManager) : base(requestContainer, logger)
		{
			_scepWorkerService = scepWorkerService;
			_auditLogManager = auditLogManager;
		}

		protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails,
			OperationProgressUpdateCallback operationProgressUpdateCallback)
		{
			// Target is normally a device id; ImportCertificate instead reads it as the storage
			// file id of the certificate.
			var target = operationDetails.Target;
			var parameters = operationDetails.Parameters;
			logger.LogDebug($"ExecuteRequestedOperation(): OperationType = {operationDetails.OperationType}; Target = {target}; TargetType = {operationDetails.TargetType}");
			switch (operationDetails.OperationType)
			{
				case OperationType.RenewCertificates:
					return RenewCertificates(target, operationDetails.Parameters);
				
				case OperationType.RolloverCertificates:
					return RolloverCertificates(target, operationDetails.Parameters);
				
				case OperationType.UnenrollCertificates:
					return UnenrollCertificates(target, operationProgressUpdateCallback);
					
				case OperationType.CleanUpCertificates:
					return CleanUpCertificates(target, operationProgressUpdateCallback);
					
				case OperationType.CleanUpExpiredCertificates:
					return CleanUpExpiredCertificates(operationProgressUpdateCallback);
					
				case OperationType.UnenrollCertificatesFromSystem:
					return UnenrollCertificatesFromSystem(operationProgressUpdateCallback);
					
				case OperationType.ImportCertificatePackage:
					return ImportCertificatePackage(target, parameters, operationProgressUpdateCallback);
					
				case OperationType.ImportCertificate:
					return ImportCertificate(target, parameters, operationProgressUpdateCallback);
					
				case OperationType.EnrollCertificate:
					return EnrollCertificate(target, parameters, operationProgressUpdateCallback);
					
				case OperationType.UpdateCertificate:
					return UpdateCertificate(target, parameters);
					
				case OperationType.ExecuteScepPollTask:
					return ExecuteScepPollTask(target, parameters, operationProgressUpdateCallback);

                // An unknown operation type is not retried: the result asks for user input,
                // IgnoreRetrySettings is set, and progress is closed with Finished so the caller
                // does not wait.
                default:
                    OperationExecutionResult result = CreateOperationResult(OperationStatusInfo.USER_INPUT_REQUEST);
                    result.IgnoreRetrySettings = true;
                    operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Finished });
                    return result;
			}
		}

		/// <summary>
		/// Parameters hold a JSON map from device id to certificate details; only the entry for
		/// target is used. Parsing and the lookup run before the try, so their exceptions leave
		/// this method unhandled and write no audit events.
		/// </summary>
		private OperationExecutionResult RenewCertificates(string target, string parameters)
		{
			var keyPair = JsonConvert.DeserializeObject<Dictionary<string, List<DeviceCertificateDetails>>>(parameters);
			var digitalCertificates = keyPair[target];
			try
			{
				// Result blocks on the task, so a failure arrives wrapped in an
				// AggregateException; that is why the catch below also checks InnerException for
				// HttpRequestException.
				var renewedCerts = _scepWorkerService.Renew(target, digitalCertificates).Result;

                // Starts as SUCCESS and drops to INTERNAL_ERROR if any single certificate is
                // missing from the returned numbers. For example, with certificates A, B and C
                // where only A and C come back, B is audited as FAILURE and the whole operation
                // fails.
                var result = OperationStatusInfo.SUCCESS;
                foreach (var digitalCertificate in digitalCertificates)
                {
                    AuditOutcome renewStatus;
                    if (renewedCerts.Contains(digitalCertificate.CertificateNumber))
                    {
                        renewStatus = AuditOutcome.SUCCESS;
                    }
                    else
                    {
                        renewStatus = AuditOutcome.FAILURE;
                        result = OperationStatusInfo.INTERNAL_ERROR;
                    }

                    _auditLogManager.WriteEvent(
                        "System",
                        AuditEventType.SCEPUpdateCertificate,
                        renewStatus,
                        target,
                        digitalCertificate.CertificateNumber
                    );
                }

                // Added even when some renewals failed, so the caller still learns which
                // certificate numbers were renewed; an empty list yields null and no
                // AdditionalParams.
                var additionalParams = SetRenewAdditionalParameters(target, renewedCerts);

                return CreateOperationResult(result,
                    additionalParams: additionalParams);
            }
            catch (Exception ex)
            {
                // A connection failure to the SCEP server also raises a system notification, on
                // top of the logging and failure audits below.
                if (ex is HttpRequestException || ex.InnerException is HttpRequestException)
                {
                    _scepWorkerService.SendSystemNotification(NotificationSystemType.SCEPServerConnectionError,
                        "str_lbl_scep-connection", "str_lbl_scep-connection-fail");
                }

                logger.LogError("SCEPWorkerController.Renew(): " + ex.Message);
                logger.LogError(ex.StackTrace);
                // After an exception every requested certificate is audited as FAILURE, including
                // any the service may have renewed before failing.
                foreach (var digitalCertificateNumber in digitalCertificates.Select(x => x.CertificateNumber))
				{
                    _auditLogManager.WriteEvent(
                        "System",
                        AuditEventType.SCEPUpdateCertificate,
                        AuditOutcome.FAILURE,
                        target,
                        digitalCertificateNumber
                    );
                }
			}
			
			return CreateOperationResult(OperationStatusInfo.INTERNAL_ERROR);
		}

		private OperationExecutionResult RolloverCertificates(string target, string parameters)
		{		
			OperationStatusInfo operationStatus;
			// Parameters hold a JSON map from device id to a list of signatures; only the target's
			// list is sent to the service.
			var signatures = JsonConvert.DeserializeObject<IDictionary<string, List<string>>>(parameters);
			var listOfSignatures = signatures[target];
			try
			{
				operationStatus = _scepWorkerService.Rollover(target, listOfSignatures).Result;
			}
			catch (Exception ex)
			{
				// Same wrapped-exception check as in RenewCertificates, because Result wraps the
				// HttpRequestException.
				if (ex is HttpRequestException || ex.InnerException is HttpRequestException)
				{
					_scepWorkerService.SendSystemNotification(NotificationSystemType.SCEPServerConnectionError,
						"str_lbl_scep-connection", "str_lbl_scep-connection-fail");
				}

				logger.LogError("SCEPWorkerController.Rollover(): " + ex.Message);
				logger.LogError(ex.StackTrace);
				operationStatus = OperationStatusInfo.INTERNAL_ERROR;
			}

			// Only a successful rollover returns the signature list, serialized as JSON under an
			// empty-string key rather than a device id.
			if (operationStatus == OperationStatusInfo.SUCCESS)
			{
				var parameterDictionary = new Dictionary<string, string>();
				parameterDictionary.Add(string.Empty, JsonConvert.SerializeObject(listOfSignatures));

				return CreateOperationResult(operationStatus,
					additionalParams: parameterDictionary);
			}

			return CreateOperationResult(operationStatus);
		}

		private OperationExecutionResult UpdateCertificate(string target, string parameters)
		{
			var list = JsonHelpers.CreateFromJsonString<UpdateCertificateRequest>(parameters);
			OperationStatusInfo operationStatus;

			try
			{
				// Any exception, including a wrapped connection error, becomes INTERNAL_ERROR
				// here; unlike renew and rollover, no notification is sent.
				operationStatus = _scepWorkerService.UpdateCertificate(target, list).Result;
			}
			catch (Exception ex)
			{
				logger.LogError($"SCEPWorkerController.UpdateCertificate(): " + ex.Message);
				logger.LogError(ex.StackTrace);
				operationStatus = OperationStatusInfo.INTERNAL_ERROR;
			}


			return CreateOperationResult(operationStatus);
		}

		private OperationExecutionResult UnenrollCertificates(string target, OperationProgressUpdateCallback operationProgressUpdateCallback)
		{
			operationProgressUpdateCallback(new OperationProgressDetails {Progress = OperationProgressState.Unenroll});
			// The service returns the signatures of the unenrolled certificates through the out
			// parameter; they go back to the caller keyed by target.
			var operationStatus = _scepWorkerService.UnenrollCertificatesUsedOnDevice(target, out var signatures);

			operationProgressUpdateCallback(new OperationProgressDetails {Progress = OperationProgressState.Finished});

			var additionalParams = SetRenewAdditionalParameters(target, signatures);

			return CreateOperationResult(operationStatus,
				additionalParams: additionalParams);
		}

		private OperationExecutionResult CleanUpCertificates(string target, OperationProgressUpdateCallback operationProgressUpdateCallback)
		{
			operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Unenroll });
			var count = 0;
			// The out count is sent back as text under the device id, e.g. 4 cleaned certificates
			// on device "d1" gives {"d1": "4"}.
			var operationStatus = _scepWorkerService.CleanCertificatesUsedOnDevice(target, out count);

			operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Finished });

			var additionalParams = SetUnenrollAdditionalParameters(target, count);

			return CreateOperationResult(operationStatus,
				additionalParams: additionalParams);
		}

		private OperationExecutionResult CleanUpExpiredCertificates(
			OperationProgressUpdateCallback operationProgressUpdateCallback)
		{
			operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Unenroll });

			// Works on the whole system rather than one target, so the result has no
			// AdditionalParams.
			var operationStatus = _scepWorkerService.CleanExpiredCertificates();

			operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Finished });

			return CreateOperationResult(operationStatus);
		}

		private OperationExecutionResult UnenrollCertificatesFromSystem(OperationProgressUpdateCallback operationProgressUpdateCallback)
		{
			operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Unenroll });

			var operationStatus = _scepWorkerService.UnenrollAllCertificates();

			operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Finished });

			return CreateOperationResult(operationStatus);
		}

		private OperationExecutionResult ExecuteScepPollTask(string target, string parameters, OperationProgressUpdateCallback operationProgressUpdateCallback)
		{
			operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Unenroll });

			// The service builds the OperationExecutionResult itself, so this handler does not
			// pass through CreateOperationResult.
			var response = _scepWorkerService.RunScepPollTask(target);

			operationProgressUpdateCallback(new OperationProgressDetails { Progress = OperationProgressState.Finished });

			return response;
		}

		/// <summary>
		/// Maps SUCCESS and CERTIFICATE_INSTALLATION_NOT_REQUIRED to a successful execution and
		/// every other status to failure, keeping the detailed status in StatusInfo.
		/// ContinueTargetExecutionChain is always true, so even a failed result lets later
		/// operations for the target run.
		/// </summary>
		private OperationExecutionResult CreateOperationResult(OperationStatusInfo operationStatus,
			SubOperationType? subOperationType = null,
			Dictionary<string, string> additionalParams = null)
		{
			OperationExecutionResult ret = new OperationExecutionResult
			{
				Status = (operationStatus == OperationStatusInfo.SUCCESS
				          || operationStatus == OperationStatusInfo.CERTIFICATE_INSTALLATION_NOT_REQUIRED)
					? OperationExecutionStatus.Success
					: OperationExecutionStatus.Failure,
				StatusInfo = operationStatus,
				OperationOutputResult = new OperationDetailedJSONResult(),
				ContinueTargetExecutionChain = true
			};

			// A sub-operation entry is added only when a type is supplied; its Result is Success
			// only for SUCCESS, so CERTIFICATE_INSTALLATION_NOT_REQUIRED counts as Failure there
			// even though the overall Status is Success.
			if (subOperationType != null)
			{
				ret.OperationOutputResult.SubOperation = new[] {
					new SubOperationDetailedJSONResult
					{
						Type = subOperationType.Value,
						Result = operationStatus == OperationStatusInfo.SUCCESS ? OperationStatus.Success : OperationStatus.Failure,
						Reason = operationStatus
					}
				};
			}

			if (additionalParams != null)
			{
				ret.OperationOutputResult.AdditionalParams = additionalParams;
			}

			return ret;
		}

		/// <summary>
		/// Turns enrollment counters into one JSON array of slots per device plus an
		/// EnrolledCertificates total. Example: slots (d1, s1), (d1, s2), (d2, s1) with 3 enrolled
		/// give {"d1": "[s1,s2]", "d2": "[s1]", "EnrolledCertificates": "3"}, each array in the
		/// JSON form of the slot values.
		/// </summary>
		private Dictionary<string, string> SetRenewAdditionalParameters(SCEPCheckEnrollCounters counters)
		{
			// Null is returned only when there are no slots and no enrolled certificates, so the
			// result then has no AdditionalParams.
			if (counters.SlotsToBeEnrolled == null && counters.EnrolledCertificates == 0)
			{
				return null;
			}
			var resultDictionary = counters.SlotsToBeEnrolled.Select(x => x.DeviceId).Distinct()
				.Select(deviceId => new KeyValuePair<string, string>(deviceId, JsonConvert.SerializeObject(counters.SlotsToBeEnrolled.Where(x=> x.DeviceId == deviceId).Select(x => x.Slot)))).ToDictionary(k => k.Key, v => v.Value);
			resultDictionary.Add("EnrolledCertificates", counters.EnrolledCertificates.ToString());
			return resultDictionary;
		}
		
		private Dictionary<string, string> SetUnenrollAdditionalParameters(
			IEnumerable<CertificateSlot> slotsToBeEnrolled)
		{
			// Distinct device ids keep ToDictionary from hitting duplicate keys; each device's
			// slots are then collected by a fresh scan of the input.
			return slotsToBeEnrolled.Select(x => x.DeviceId).Distinct()
				.Select(deviceId => new KeyValuePair<string, string>(deviceId, JsonConvert.SerializeObject(slotsToBeEnrolled.Where(x=> x.DeviceId == deviceId).Select(x => x.Slot)))).ToDictionary(k => k.Key, v => v.Value);

		}

		/// <summary>
		/// Null or empty input returns null. Otherwise the single entry maps the device id to a
		/// JSON array, e.g. ("d1", ["AB", "CD"]) gives {"d1": "[\"AB\",\"CD\"]"}.
		/// </summary>
		private Dictionary<string, string> SetRenewAdditionalParameters(string deviceId,
			IEnumerable<string> thumbprints)
		{
			if (thumbprints == null || !thumbprints.Any())
			{
				return null;
			}

			return new Dictionary<string, string>
			{
				{deviceId, JsonConvert.SerializeObject(thumbprints)}
			};
		}

		private Dictionary<string, string> SetUnenrollAdditionalParameters(string deviceId, InstallSettings settings)
		{
			Dictionary<string, string> additionalParams = new Dictionary<string, string>();
			// The install slot is sent as a one-element JSON string array, matching the per-device
			// slot arrays of the other helpers.
			additionalParams.Add(deviceId, JsonConvert.SerializeObject(new[] {settings.InstallSlot.ToString()}));

			return additionalParams;
		}

		private Dictionary<string, string> SetUnenrollAdditionalParameters(string deviceId, int count)
		{
			return new Dictionary<string, string>
			{
				{deviceId, count.ToString()}
			};
		}

		private OperationExecutionResult ImportCertificatePackage(string target, string parameters, OperationProgressUpdateCallback progressUpdateCallback)
		{
			// Device condition is checked first, so an unfit device gets its own status back
			// before the parameters are even parsed.
			var deviceStatus = _scepWorkerService.CheckDeviceCondition(target);

			if (deviceStatus != OperationStatusInfo.SUCCESS)
			{
				return CreateOperationResult(deviceStatus);
			}

			var workerParams = JsonHelpers.CreateFromJsonString<ImportCertificatePackageWorkerParams>(parameters);

			// A package id is required because it names the stored file that holds the package.
			if (workerParams == null || string.IsNullOrEmpty(workerParams.PackageId))	
			{
				return CreateOperationResult(OperationStatusInfo.INTERNAL_ERROR);
			}

			var password = workerParams?.Password;
			var fileId = workerParams.PackageId;
			var settings = workerParams.InstallSettings;
			// Runs before the installation check and the import, and both receive the same
			// settings object.
			_scepWorkerService.FilterUnsupportedProtocols(target, settings);

			OperationStatusInfo operationStatus = OperationStatusInfo.SUCCESS;

			// When installation is not needed nothing is downloaded; the result falls through to
			// CERTIFICATE_INSTALLATION_NOT_REQUIRED, which CreateOperationResult treats as
			// success.
			if (_scepWorkerService.IsInstallationRequired(target, settings))
			{
				ReportProgress(OperationProgressState.IperkTokenNotValidRefreshing, progressUpdateCallback);
				var fileStream = _scepWorkerService.GetStorageFile(fileId).FileStream;

				// A missing stream ends the operation with FILE_NOT_AVAILABLE before any import is
				// attempted.
				if (fileStream == null)
				{
					logger.LogDebug("ImportCertificatePackage(): Package file could not be read");
					return CreateOperationResult(OperationStatusInfo.FILE_NOT_AVAILABLE);
				}

				operationStatus = _scepWorkerService.ImportCertificatePackage(
					target,
					fileStream,
					password,
					settings,
					out string thumbprint);

				ReportProgress(OperationProgressState.PollingPhase1Enrolling, progressUpdateCallback);

				// Install runs only when the import produced a thumbprint, and its status replaces
				// the import status, so the returned status is the last step that ran.
				if (thumbprint != null)
				{
					logger.LogDebug($"ImportCertificatePackage(): Certificate is being installed. ID - {thumbprint}");
					var request = new InstallScepCertificateRequest { Settings = settings, Thumbprint = thumbprint };
					operationStatus = _scepWorkerService.InstallCertificate(target, request);
				}

				ReportProgress(OperationProgressState.PollingPhase2Enrolling, progressUpdateCallback);
				// Runs whatever the import or install status was, and its counters are what the
				// caller receives as AdditionalParams.
				var counters = _scepWorkerService.CheckAndEnrollDevice(target);

				ReportProgress(OperationProgressState.Finished, progressUpdateCallback);
				var additionalParams = SetRenewAdditionalParameters(counters);
				return CreateOperationResult(operationStatus, additionalParams: additionalParams);
			}

			operationStatus = OperationStatusInfo.CERTIFICATE_INSTALLATION_NOT_REQUIRED;
			var parameterDictionary = SetUnenrollAdditionalParameters(target, settings);

			return CreateOperationResult(operationStatus,
				additionalParams: parameterDictionary);
		}

		private OperationExecutionResult ImportCertificate(string target, string parameters, OperationProgressUpdateCallback progressUpdateCallback)
		{
			logger.LogDebug($"ImportCertificate(): Import certificate started. FileId - {target}");

			// The password is read with a null-conditional, so a missing parameter object still
			// lets the import run with a null password.
			var workerParams = JsonHelpers.CreateFromJsonString<ImportScepCertificateWorkerParams>(parameters);
			var password = workerParams?.Password;

			ReportProgress(OperationProgressState.IperkTokenNotValidRefreshing, progressUpdateCallback);

			var fileStream = _scepWorkerService.GetStorageFile(target).FileStream;

			if (fileStream == null)
			{
				return CreateOperationResult(OperationStatusInfo.FILE_NOT_AVAILABLE);
			}

			ReportProgress(OperationProgressState.PollingPhase1Enrolling, progressUpdateCallback);

			var operationStatus = _scepWorkerService.ImportCertificate(
				fileStream,
				password,
				out var thumbprint);

			ReportProgress(OperationProgressState.PollingPhase2Enrolling, progressUpdateCallback);
			// After a global import every device is checked and enrolled, rather than only the one
			// named by target.
			var counters = _scepWorkerService.CheckAndEnrollAllDevices();

			ReportProgress(OperationProgressState.Finished, progressUpdateCallback);
			var additionalParams = SetRenewAdditionalParameters(counters);
			
			return CreateOperationResult(operationStatus, additionalParams: additionalParams);
		}

		private OperationExecutionResult EnrollCertificate(string target, string parameters, OperationProgressUpdateCallback progressUpdateCallback)
		{
			// Device condition gates the operation in the same way as ImportCertificatePackage.
			var deviceStatus = _scepWorkerService.CheckDeviceCondition(target);

			if (deviceStatus != OperationStatusInfo.SUCCESS)
			{
				return CreateOperationResult(deviceStatus);
			}

			var workerParams = JsonHelpers.CreateFromJsonString<EnrollCertificateWorkerParams>(parameters);

			if (workerParams == null)
			{
				return CreateOperationResult(OperationStatusInfo.INTERNAL_ERROR);
			}

			var settings = workerParams.InstallSettings;
			// Filtering comes before the installation check, which receives the same settings
			// object.
			_scepWorkerService.FilterUnsupportedProtocols(target, settings);
			ReportProgress(OperationProgressState.IperkTokenNotValidRefreshing, progressUpdateCallback);

			if (_scepWorkerService.IsInstallationRequired(target, settings))
			{
				string thumbprint = null;

				// A certificate that can be reinstalled is reused; only when none is found is a
				// new one enrolled through a CSR and the challenge password.
				thumbprint = _scepWorkerService.TryGetCertForReinstall(target, settings);

				if (string.IsNullOrEmpty(thumbprint))
				{
					var challengePass = _scepWorkerService.GetChallengePassword(workerParams.ChallengePassInfo);
					var enrollmentRequest = workerParams?.EnrollmentRequest;
					var csrConfig = _scepWorkerService.CreateCsrConfig(target, enrollmentRequest, challengePass);

					// A null CSR configuration stops enrollment with CSR_CREATION_FAILED; the
					// install slot is still returned so the caller knows which slot was affected.
					if (csrConfig == null)
					{
						OperationStatusInfo operationStatus = OperationStatusInfo.CSR_CREATION_FAILED;
						var additionalParams = SetUnenrollAdditionalParameters(target, settings);
						return CreateOperationResult(operationStatus, additionalParams: additionalParams);
					}

					var operationResult = _scepWorkerService.EnrollCertificate(target, csrConfig, out thumbprint);

					// Every failure after this point returns the install slot as well, so all
					// failed paths report the same AdditionalParams shape.
					if (operationResult != OperationStatusInfo.SUCCESS)
					{
						var additionalParams = SetUnenrollAdditionalParameters(target, settings);
						return CreateOperationResult(operationResult, additionalParams: additionalParams);
					}
				}


				ReportProgress(OperationProgressState.PollingPhase1Installing, progressUpdateCallback);

				// If the thumbprint is still null, installation and device enrollment are skipped
				// and control falls to the final SUCCESS return with only the slot in
				// AdditionalParams.
				if (thumbprint != null)
				{
					var request = new InstallScepCertificateRequest {Thumbprint = thumbprint, Settings = settings};
					var operationResult = _scepWorkerService.InstallCertificate(target, request);

					if (operationResult != OperationStatusInfo.SUCCESS)
					{
						var additionalParams = SetUnenrollAdditionalParameters(target, settings);
						return CreateOperationResult(operationResult, additionalParams: additionalParams);
					}

					ReportProgress(OperationProgressState.PollingPhase2Enrolling, progressUpdateCallback);
					// On a successful install the device's enrollment counters replace the slot in
					// AdditionalParams.
					var counters = _scepWorkerService.CheckAndEnrollDevice(target);

					ReportProgress(OperationProgressState.Finished, progressUpdateCallback);
				   
					var enrollParams = SetRenewAdditionalParameters(counters);
					return CreateOperationResult(OperationStatusInfo.SUCCESS,
						additionalParams: enrollParams);
				}
			}
			else
			{
				// Counted as a successful execution by CreateOperationResult, while StatusInfo
				// keeps the more specific reason.
				OperationStatusInfo operationStatus = OperationStatusInfo.CERTIFICATE_INSTALLATION_NOT_REQUIRED;

				var additionalParams = SetUnenrollAdditionalParameters(target, settings);
				return CreateOperationResult(operationStatus, additionalParams: additionalParams);
			}

			var parameterDictionary = SetUnenrollAdditionalParameters(target, settings);
			return CreateOperationResult(OperationStatusInfo.SUCCESS, additionalParams: parameterDictionary);
		}

		/// <summary>
		/// Wraps a state in OperationProgressDetails for the handlers that report several stages in
		/// a row.
		/// </summary>
		private void ReportProgress(OperationProgressState state, OperationProgressUpdateCallback progressUpdateCallback)
		{
			progressUpdateCallback.Invoke(new OperationProgressDetails { Progress = state });
		}
	}
}
