/*
 * Builds and extends OperationExecutionResult objects from HyPAS outcomes, and records one
 * SubOperationDetailedJSONResult row per application in OperationOutputResult.SubOperation. Device
 * Result and Reason values go through the two shared map converters to become Status and
 * StatusInfo. CreateApplicationResult starts a result with a single row. UpdateResultJsonModel
 * appends rows, and the first failure it sees replaces a succeeded overall status.
 * ConvertComplexResult builds a result from a dictionary keyed by application id, and
 * UpdateFailedHyPasDetailedStatus reads an operation's JSON parameters to add rows that carry the
 * result's current status.
 */
using VELRITIX.AccessDevice.HyPASController.Models;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;

namespace VELRITIX.Worker.HyPASManagement.Helpers.Converters
{
    using System;
    using System.Collections.Generic;
    using OBROVIK.Worker.Base.Models;
    using System.Linq;

    internal sealed class HyPASResultConverter
    {
        /// <summary>
        /// Both converters are static and are read once from ConverterUtil, so every instance of
        /// this class shares them.
        /// </summary>
        private static readonly HyPASOperationStatusInfoConverter OperationStatusInfoConverter = ConverterUtil.HyPASOperationStatusInfoConverter.Value;
        private static readonly OperationExecutionStatusConverter OperationExecutionStatusConverter = ConverterUtil.OperationExecutionStatusConverter.Value;
        /// <summary>
        /// The logger is resolved from the IoC container only when log is first read.
        /// </summary>
        private readonly Lazy<ILogger<HyPASResultConverter>> lazyLog = IoC.Instance().GetLazy<ILogger<HyPASResultConverter>>();

        private ILogger<HyPASResultConverter> log => this.lazyLog.Value;

        // Creates OperationExecutionResult for application offsite apis ONLY (1 line responses).
        public OperationExecutionResult CreateApplicationResult(
            HyPasResult hypasResult, 
            SubOperationType subType, 
            string name, 
            string value)
        {
            // Every result this class creates sets ContinueTargetExecutionChain to true.
            var executionResult = new OperationExecutionResult
            {
                ContinueTargetExecutionChain = true
            };
            // SUCCESS and NA map to SUCCEEDED, while PENDING and ERROR map to FAILED.
            executionResult.Status = OperationExecutionStatusConverter.GetValue(hypasResult.Result);
            executionResult.StatusInfo = OperationStatusInfoConverter.GetValue(hypasResult.Reason);
            // The row's Result is derived from the mapped Status, so any status other than
            // SUCCEEDED appears as FAILED in the row.
            var outputData = CreateSubOperationResult(subType, executionResult.Status, executionResult.StatusInfo, name, value);
            executionResult.OperationOutputResult = new OperationDetailedJSONResult() { SubOperation = new List<SubOperationDetailedJSONResult>() { outputData } };
            return executionResult;
        }

        public OperationExecutionResult ConvertComplexResult(Dictionary<string, HyPasResult> hypasResult, IEnumerable<DeactivateHypasApplication> applications, SubOperationType subType)
        {
            // An empty dictionary throws ArgumentNullException just like a null one.
            if (hypasResult == null || !hypasResult.Any())
            {
                throw new ArgumentNullException(nameof(hypasResult));
            }

            var executionResult = new OperationExecutionResult
            {
                ContinueTargetExecutionChain = true
            };

            // The first entry whose Result is not SUCCESS, in dictionary enumeration order,
            // decides the overall outcome. For example, {A: SUCCESS, B: ERROR with APP_EXPIRED}
            // yields FAILED with APP_EXPIRED. An NA entry also counts as non-SUCCESS here, but it
            // maps to SUCCEEDED.
            var failedResult = hypasResult.Values.FirstOrDefault(v => v.Result != Result.SUCCESS);
            if (failedResult != null)
            {
                executionResult.Status = OperationExecutionStatusConverter.GetValue(failedResult.Result);
                executionResult.StatusInfo = OperationStatusInfoConverter.GetValue(failedResult.Reason);
            }
            else
            {
                // This branch runs only when every entry is SUCCESS.
                executionResult.Status = OperationExecutionStatus.SUCCEEDED;
                executionResult.StatusInfo = OperationStatusInfo.NONE_ERROR;
            }

            var results = new List<SubOperationDetailedJSONResult>();
            // The list is attached before it is filled, so the rows added in the loop appear in
            // the output.
            executionResult.OperationOutputResult = new OperationDetailedJSONResult() { SubOperation = results };
            
            foreach (var hypas in hypasResult)
            {
                var status = OperationExecutionStatusConverter.GetValue(hypas.Value.Result);
                var statusInfo = OperationStatusInfoConverter.GetValue(hypas.Value.Reason);
                // The row's name and version come from the application whose ApplicationId equals
                // the dictionary key.
                var app = applications.FirstOrDefault(app => app.ApplicationId == hypas.Key);
                results.Add(CreateSubOperationResult(subType, status, statusInfo, app.ApplicationName, app.ApplicationVersion));
            }

            // This counts rows whose Result is neither SUCCEEDED nor PENDING. With two or more
            // such rows, StatusInfo is replaced by TIMED_OUT while Status keeps the first
            // failure's value. With a single failed row, that row's mapped reason stays.
            if (results.Count(x => x.Result != OperationStatus.SUCCEEDED && x.Result != OperationStatus.PENDING) > 1)
            {
                executionResult.StatusInfo = OperationStatusInfo.TIMED_OUT;
            }

            return executionResult;
        }

        // Creates OperationExecutionResult for application offsite apis ONLY (1 line responses).
        public OperationExecutionResult CreateApplicationResult(
            SubOperationType subType, 
            OperationExecutionStatus status,
            OperationStatusInfo statusInfo,
            string name,
            string value)
        {
            // Unlike the first overload, this one takes status and statusInfo as given and does no
            // mapping.
            var executionResult = new OperationExecutionResult
            {
                ContinueTargetExecutionChain = true,
                Status = status,
                StatusInfo = statusInfo
            };

            executionResult.OperationOutputResult = new OperationDetailedJSONResult() 
            {
                SubOperation = new List<SubOperationDetailedJSONResult>() 
                { 
                    new SubOperationDetailedJSONResult()
                    {
                        // The row's Result follows the same rule as CreateSubOperationResult:
                        // anything other than SUCCEEDED becomes FAILED.
                        Name = name,
                        Value = value,
                        Type = subType,
                        Result = executionResult.Status != OperationExecutionStatus.SUCCEEDED ? OperationStatus.FAILED : OperationStatus.SUCCEEDED,
                        Reason = executionResult.StatusInfo
                    }
                }
            };

            return executionResult;
        }

        //update OperationExecutionResult for application offsite apis ONLY (1 line responses).
        public void UpdateResultJsonModel(
            OperationExecutionResult result,
            SubOperationType subType,
            OperationExecutionStatus status,
            OperationStatusInfo statusInfo,
            string name,
            string value)
        {
            // The overall status changes only while it is still SUCCEEDED, so the first failure
            // wins. For example, SUCCEEDED plus FAILED/APP_EXPIRED gives FAILED/APP_EXPIRED, and a
            // later FAILED/LICENSE_NOT_EXIST leaves it unchanged.
            if (result.Status == OperationExecutionStatus.SUCCEEDED && status != OperationExecutionStatus.SUCCEEDED)
            {
                result.Status = status;
                result.StatusInfo = statusInfo;
            }

            // The output object and its list are created on demand, so this method also works on a
            // result that has no output yet.
            if (result.OperationOutputResult == null)
            {
                result.OperationOutputResult = new OperationDetailedJSONResult();
            }

            if (result.OperationOutputResult.SubOperation == null)
            {
                result.OperationOutputResult.SubOperation = new List<SubOperationDetailedJSONResult>();
            }

            var operationOutputJSONResult = CreateSubOperationResult(subType, status, statusInfo, name, value);

            // If SubOperation holds some collection other than a List, its items are copied into a
            // new List and that list is stored back, so Add can append to it.
            if (!(result.OperationOutputResult.SubOperation is List<SubOperationDetailedJSONResult> subOperations))
            {
                subOperations = new List<SubOperationDetailedJSONResult>(result.OperationOutputResult.SubOperation);
                result.OperationOutputResult.SubOperation = subOperations;
            }
            subOperations.Add(operationOutputJSONResult);
        }

        public void UpdateResultJsonModel(
            OperationExecutionResult result,
            HyPasResult hypasResult,
            SubOperationType subType,
            string name,
            string value)
        {
            // Maps the device Result and Reason through the shared converters and then delegates
            // to the overload above.
            var status = OperationExecutionStatusConverter.GetValue(hypasResult.Result);
            var statusInfo = OperationStatusInfoConverter.GetValue(hypasResult.Reason);

            UpdateResultJsonModel(result, subType, status, statusInfo, name, value);
        }

        public void UpdateFailedHyPasDetailedStatus(
            OperationExecutionResult result, 
            OperationType operationType,
            string parameters)
        {
            // Each case deserializes parameters into the operation's parameter type. The rows it
            // appends carry the result's current Status and StatusInfo, so every row reflects the
            // overall outcome.
            switch (operationType)
            {
                case OperationType.INSTALL_APPLICATION:
                    var installParameters = JsonConvert.DeserializeObject<InstallParameters>(parameters);
                    var type = SubOperationType.INSTALL_HYPAS_APPLICATION;
                    var name = installParameters.ApplicationName;
                    var version = installParameters.Version;

                    UpdateResultJsonModel(result, type, result.Status, result.StatusInfo, name, version);
                    // Install also adds one activation row per ActivateApplicationInfo, labelled
                    // with the install's own name and version.
                    UpdateActivateInformation(result, installParameters.ActivateApplicationInfo, name, version);
                    return;
                case OperationType.UPGRADE_APPLICATION:
                    type = SubOperationType.UPGRADE_HYPAS_APPLICATION;
                    var upgradeParameters = JsonConvert.DeserializeObject<UpgradeParameters>(parameters);
                    name = upgradeParameters.ApplicationName;
                    version = upgradeParameters.Version;

                    UpdateResultJsonModel(result, type, result.Status, result.StatusInfo, name, version);
                    return;
                case OperationType.ACTIVATE_APPLICATION:
                    var activateParameters = JsonConvert.DeserializeObject<ActivateParameters>(parameters);
                    // No name or version is passed here, so each activation row uses its record's
                    // own ApplicationName and ApplicationVersion.
                    UpdateActivateInformation(result, activateParameters.ActivateApplicationRecords);                    
                    return;
                case OperationType.DEACTIVATE_APPLICATION:
                    var deactivateParameters = JsonConvert.DeserializeObject<DeactivateParameters>(parameters);
                    // UninstallOption decides whether each row is recorded as an uninstall or a
                    // deactivate.
                    type = deactivateParameters.UninstallOption ? SubOperationType.UNINSTALL_HYPAS_APPLICATION : SubOperationType.DEACTIVATE_HYPAS_APPLICATION;
                    foreach (var app in deactivateParameters.DeactivateApplicationRecords)
                    {
                        UpdateResultJsonModel(result, type, result.Status, result.StatusInfo, app.ApplicationName, app.ApplicationVersion);
                    }
                    return;
                default:
                    // Other operation types get an empty output object and no rows.
                    if (result.OperationOutputResult == null)
                    {
                        result.OperationOutputResult = new OperationDetailedJSONResult();
                    }
                    return;
            }
        }

        /// <summary>
        /// A null list adds no rows. The non-null name and value arguments replace each record's
        /// own values.
        /// </summary>
        private void UpdateActivateInformation(OperationExecutionResult result, IEnumerable<ActivateApplicationInfo> activateApplicationInfos, string name = null, string value = null)
        {
            if (activateApplicationInfos == null)
            {
                return;
            }

            foreach (var activate in activateApplicationInfos)
            {
                // COMPLETE licences produce ACTIVATE_HYPAS_APPLICATION rows, and every other
                // licence type produces the trial-time variant.
                var type = activate.LicenseType == HyPASLicenseType.COMPLETE ? SubOperationType.ACTIVATE_HYPAS_APPLICATION : SubOperationType.ACTIVATE_TRIALTIME_HYPAS_APPLICATION;
                var recordName = name ?? activate.ApplicationName;
                var recordValue = value ?? activate.ApplicationVersion;
                UpdateResultJsonModel(result, type, result.Status, result.StatusInfo, recordName, recordValue);
            }
        }

        /// <summary>
        /// Shared row factory: any status other than SUCCEEDED is recorded as FAILED, and
        /// statusInfo becomes the row's Reason.
        /// </summary>
        private SubOperationDetailedJSONResult CreateSubOperationResult(
            SubOperationType subType,
            OperationExecutionStatus status,
            OperationStatusInfo statusInfo,
            string name,
            string value)
        {
            return new SubOperationDetailedJSONResult
            {
                Name = name,
                Value = value,
                Type = subType,
                Result = status != OperationExecutionStatus.SUCCEEDED ? OperationStatus.FAILED : OperationStatus.SUCCEEDED,
                Reason = statusInfo
            };
        }
    }
}
