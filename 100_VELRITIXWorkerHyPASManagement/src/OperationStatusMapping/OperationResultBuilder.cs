/*
 * Builds and amends the OperationExecutionResult a worker reports. HyPasResult values pass through
 * the two shared converters to become an overall status, a status info and a list of
 * per-application sub-operation entries. BuildFromHyPasResult and BuildFromHyPasResults create a
 * result from one or several device responses, and BuildSubOperationResult creates one from
 * statuses the caller already has. AppendSubOperation adds entries: it moves the overall status to
 * the first failure and creates the output object and list when they are absent. ApplyOperation
 * and FillDefaultValue use it to add one entry per target named in the JSON operation parameters.
 * Each result created here sets ContinueTargetExecutionChain to true.
 */
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.HyPASController.Models;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using VELRITIX.Worker.HyPASManagement.Helpers;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using OperationExecutionResult = OBROVIK.Worker.Base.Models.OperationExecutionResult;
using OperationExecutionStatus = OBROVIK.Worker.Base.Models.OperationExecutionStatus;

namespace OperationStatusMapping
{
    internal sealed class OperationResultBuilder
    {
        /// <summary>
        /// Both converters are fetched once, when the type is initialized, and shared by every
        /// instance.
        /// </summary>
        private static readonly ReasonToStatusConverter OperationStatusInfoConverter = ConverterUtil.ReasonConverter.Value;
        private static readonly ResultToStatusConverter OperationExecutionStatusConverter = ConverterUtil.ResultConverter.Value;

        /// <summary>
        /// The logger is resolved from the IoC container on the first access to Logger.
        /// </summary>
        private readonly System.Lazy<ILogger<OperationResultBuilder>> _logger =
            IoC.Instance().GetLazy<ILogger<OperationResultBuilder>>();

        private ILogger<OperationResultBuilder> Logger => _logger.Value;

        /// <summary>
        /// Status comes from Result and StatusInfo from Reason. For example, Failed with
        /// InstallFailed gives one entry whose Result is Fail. Unknown maps to Success, so its
        /// entry reads Success.
        /// </summary>
        public OperationExecutionResult BuildFromHyPasResult(HyPasResult hypasResult, SubOperationType subOperationType, string targetName, string targetVersion)
        {
            var operationExecutionResult = new OperationExecutionResult
            {
                ContinueTargetExecutionChain = true
            };

            operationExecutionResult.Status = OperationExecutionStatusConverter.GetValue(hypasResult.Result);
            operationExecutionResult.StatusInfo = OperationStatusInfoConverter.GetValue(hypasResult.Reason);
            var subOperationDetailedJsonResult =
                CreateSubOperationDetail(subOperationType, operationExecutionResult.Status, operationExecutionResult.StatusInfo, targetName, targetVersion);

            operationExecutionResult.OperationOutputResult = new OperationDetailedJSONResult
            {
                SubOperation =
                    new List<SubOperationDetailedJSONResult> { subOperationDetailedJsonResult }
            };

            return operationExecutionResult;
        }

        /// <summary>
        /// Deserializes operationExecutionParameter into the parameter type of the operation. It
        /// then appends entries that copy the result's current Status and StatusInfo. Because each
        /// entry repeats the overall status, AppendSubOperation leaves the overall status unchanged
        /// here.
        /// </summary>
        public void ApplyOperation(OperationExecutionResult operationExecutionResult, OBROVIK.Utility.DomainModel.Service.OperationType operationType, string operationExecutionParameter)
        {
            SubOperationType subOperationType;
            switch (operationType)
            {
                case OBROVIK.Utility.DomainModel.Service.OperationType.Install:
                    {
                        var installParameters = JsonConvert.DeserializeObject<InstallParameters>(operationExecutionParameter);
                        subOperationType = SubOperationType.DownloadAndInstallApplication;
                        // FillDefaultValue picks each record's entry type from its license type.
                        FillDefaultValue(operationExecutionResult, installParameters.ActivateApplicationRecords);
                        break;
                    }
                case OBROVIK.Utility.DomainModel.Service.OperationType.Upgrade:
                    {
                        subOperationType = SubOperationType.DownloadUpgradeSoftware;
                        JsonConvert.DeserializeObject<UpgradeParameters>(operationExecutionParameter);
                        // Upgrade adds a single entry with a null name and version.
                        AppendSubOperation(operationExecutionResult, subOperationType, operationExecutionResult.Status,
                            operationExecutionResult.StatusInfo);
                        break;
                    }
                case OBROVIK.Utility.DomainModel.Service.OperationType.Activate:
                    {
                        var hypasActivateParameters =
                            JsonConvert.DeserializeObject<ActivateParameters>(operationExecutionParameter);
                        FillDefaultValue(operationExecutionResult, hypasActivateParameters.ActivateApplicationRecords);
                        break;
                    }
                case OBROVIK.Utility.DomainModel.Service.OperationType.Deactivation:
                    {
                        var hypasDeactivateParameters =
                            JsonConvert.DeserializeObject<DeactivateParameters>(operationExecutionParameter);

                        // UninstallOption chooses the Uninstall type for every record; otherwise
                        // every record gets Deactivate.
                        subOperationType = hypasDeactivateParameters.UninstallOption
                            ? SubOperationType.Uninstall
                            : SubOperationType.Deactivate;
                        foreach (var deactivateApplicationRecord in hypasDeactivateParameters.DeactivateApplicationRecords)
                        {
                            AppendSubOperation(operationExecutionResult, subOperationType,
                                operationExecutionResult.Status, operationExecutionResult.StatusInfo,
                                deactivateApplicationRecord.ApplicationName,
                                deactivateApplicationRecord.ApplicationVersion);
                        }
                        break;
                    }
                default:
                    {
                        // Other operation types add no entries. They only make sure
                        // OperationOutputResult is not null.
                        if (operationExecutionResult.OperationOutputResult == null)
                        {
                            operationExecutionResult.OperationOutputResult = new OperationDetailedJSONResult();
                        }
                        break;
                    }
            }
        }

        public OperationExecutionResult BuildFromHyPasResults(Dictionary<string, HyPasResult> hypasResult, IEnumerable<DeactivateHypasApplication> deactivateHypasApplications, SubOperationType type)
        {
            // An empty dictionary also throws ArgumentNullException.
            if (hypasResult == null || !hypasResult.Any())
            {
                throw new System.ArgumentNullException(nameof(hypasResult));
            }

            var operationExecutionResult = new OperationExecutionResult
            {
                ContinueTargetExecutionChain = true
            };

            // The overall status comes from the first non-OK value in dictionary enumeration
            // order. Unknown counts as non-OK here even though it maps to Success, so an Unknown
            // entry can be chosen, giving Success with its reason's info.
            var firstFailedHypasResult = hypasResult.Values.FirstOrDefault(item => item.Result != Result.OK);
            if (firstFailedHypasResult != null)
            {
                operationExecutionResult.Status = OperationExecutionStatusConverter.GetValue(firstFailedHypasResult.Result);
                operationExecutionResult.StatusInfo = OperationStatusInfoConverter.GetValue(firstFailedHypasResult.Reason);
            }
            else
            {
                operationExecutionResult.Status = OperationExecutionStatus.Success;
                operationExecutionResult.StatusInfo = OperationStatusInfo.Success;
            }

            var subOperationList = new List<SubOperationDetailedJSONResult>();
            operationExecutionResult.OperationOutputResult = new OperationDetailedJSONResult
            {
                SubOperation = subOperationList
            };

            foreach (var item in hypasResult)
            {
                var result = OperationExecutionStatusConverter.GetValue(item.Value.Result);
                var reason = OperationStatusInfoConverter.GetValue(item.Value.Reason);
                // Every key needs a matching ApplicationId in deactivateHypasApplications, because
                // the entry's name and version are read from that match.
                var name = deactivateHypasApplications.FirstOrDefault(x => x.ApplicationId == item.Key);
                subOperationList.Add(CreateSubOperationDetail(type, result, reason, name.ApplicationName, name.ApplicationVersion));
            }

            // Entries from CreateSubOperationDetail are only Success or Fail, so this counts
            // failed entries. For example, two failures among three results set MultipleError,
            // while Status stays that of the first failure.
            if (subOperationList.Count(item => item.Result != OperationStatus.Success && item.Result != OperationStatus.Cancel) > 1)
            {
                operationExecutionResult.StatusInfo = OperationStatusInfo.MultipleError;
            }
            return operationExecutionResult;
        }

        /// <summary>
        /// Builds a one-entry result from given values. The entry is Success only when status is
        /// Success, and Fail for any other status.
        /// </summary>
        public OperationExecutionResult BuildSubOperationResult(SubOperationType subOperationType, OperationExecutionStatus status, OperationStatusInfo statusInfo, string name, string version)
        {
            var operationExecutionResult = new OperationExecutionResult
            {
                ContinueTargetExecutionChain = true
            };

            operationExecutionResult.Status = status;
            operationExecutionResult.StatusInfo = statusInfo;
            operationExecutionResult.OperationOutputResult = new OperationDetailedJSONResult
            {
                SubOperation = new List<SubOperationDetailedJSONResult>
                {
                    new SubOperationDetailedJSONResult()
                    {
                        Name = name,
                        Value = version,
                        Type = subOperationType,
                        Result = operationExecutionResult.Status == OperationExecutionStatus.Success ? OperationStatus.Success : OperationStatus.Fail,
                        Reason = operationExecutionResult.StatusInfo
                    }
                }
            };

            return operationExecutionResult;
        }

        public void AppendSubOperation(OperationExecutionResult operationExecutionResult, SubOperationType type, OperationExecutionStatus status, OperationStatusInfo statusInfo, string name = null, string version = null)
        {
            // The overall status changes only while it is still Success and the new one is not.
            // For example, appending Failed/InstallFailed and then Failed/Timeout to a Success
            // result leaves Failed/InstallFailed.
            if (operationExecutionResult.Status == OperationExecutionStatus.Success && status != OperationExecutionStatus.Success)
            {
                operationExecutionResult.Status = status;
                operationExecutionResult.StatusInfo = statusInfo;
            }

            if (operationExecutionResult.OperationOutputResult == null)
            {
                operationExecutionResult.OperationOutputResult = new OperationDetailedJSONResult();
            }

            if (operationExecutionResult.OperationOutputResult.SubOperation == null)
            {
                operationExecutionResult.OperationOutputResult.SubOperation = new List<SubOperationDetailedJSONResult>();
            }

            var subOperationDetailedJsonResult = CreateSubOperationDetail(type, status, statusInfo, name, version);
            // When SubOperation holds a collection other than a List, its entries are copied into
            // a new List that replaces it, so Add keeps the existing entries.
            var subOperation = operationExecutionResult.OperationOutputResult.SubOperation as List<SubOperationDetailedJSONResult>;
            if (subOperation == null)
            {
                subOperation = new List<SubOperationDetailedJSONResult>(operationExecutionResult.OperationOutputResult.SubOperation);
                operationExecutionResult.OperationOutputResult.SubOperation = subOperation;
            }
            subOperation.Add(subOperationDetailedJsonResult);
        }

        public void AppendHyPasSubOperation(OperationExecutionResult operationExecutionResult, HyPasResult hypasResult, SubOperationType type, string name, string version)
        {
            // Both values pass through the shared converters before appending.
            var status = OperationExecutionStatusConverter.GetValue(hypasResult.Result);
            var reason = OperationStatusInfoConverter.GetValue(hypasResult.Reason);
            AppendSubOperation(operationExecutionResult, type, status, reason, name, version);
        }

        /// <summary>
        /// Status collapses to two values: Success gives Success, and any other status gives Fail.
        /// </summary>
        public SubOperationDetailedJSONResult CreateSubOperationDetail(SubOperationType type, OperationExecutionStatus status, OperationStatusInfo statusInfo, string name, string version)
        {
            return new SubOperationDetailedJSONResult()
            {
                Name = name,
                Value = version,
                Type = type,
                Result = status == OperationExecutionStatus.Success ? OperationStatus.Success : OperationStatus.Fail,
                Reason = statusInfo
            };
        }

        private void FillDefaultValue(OperationExecutionResult operationExecutionResult, IEnumerable<ActivateApplicationInfo> infos, string targetName = null, string targetVersion = null)
        {
            // Null infos add nothing.
            if (infos == null)
            {
                return;
            }

            foreach (var info in infos)
            {
                // Trial gives the trial install type. Any other license type, including NotUsed,
                // gives ActivateOfficialApplication.
                var subOperationType = info.LicenseType == HyPASLicenseType.Trial ? SubOperationType.DownloadAndInstallTrialApplication : SubOperationType.ActivateOfficialApplication;
                // A given targetName or targetVersion overrides the record's own values. The
                // callers here pass neither, so record values are used.
                var name = targetName ?? info.ApplicationName;
                var version = targetVersion ?? info.ApplicationVersion;
                AppendSubOperation(operationExecutionResult, subOperationType, operationExecutionResult.Status, operationExecutionResult.StatusInfo, name, version);
            }
        }
    }
}
