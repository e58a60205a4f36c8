/*
 * Collects the status codes and detailed sub-operation records of one operation, then merges
 * several such collectors into one OperationExecutionResult. Callers add plain statuses with Add
 * or AddRange, or add records through the AddOperationDetail overloads. Those overloads all end in
 * the single-record overload, which stores both the record and its Reason. GetMergedResult
 * combines the operation types, status lists and records of many collectors. It then builds the
 * final result through GetOperationResult, where the first non-None status decides failure.
 */
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.Helper
{
    public class MergeOperationResults
    {
        /// <summary>
        /// Set only by the constructor. GetMergedResult uses it as the key of each collector's
        /// entry in the additional parameters.
        /// </summary>
        public SubmitOperationTypeResult OperationType { get; private set; }

        /// <summary>
        /// A read-only wrapper over the live record list, so records added later still show through
        /// it.
        /// </summary>
        public ReadOnlyCollection<SubOperationDetailedJSONResult> SubOperationDetailedJsonResult => _subOperationDetailedJsonResult.AsReadOnly();

        /// <summary>
        /// Holds every status added directly and the Reason of every record. GetResultStatus and
        /// GetOperationResult read only this list, not the records' Result field.
        /// </summary>
        private readonly List<OperationStatusInfo> _operationStatus = new List<OperationStatusInfo>();
        private readonly List<SubOperationDetailedJSONResult> _subOperationDetailedJsonResult = new List<SubOperationDetailedJSONResult>();


        public MergeOperationResults(SubmitOperationTypeResult operationType = SubmitOperationTypeResult.None)
        {
            OperationType = operationType;
        }

        public void Add(OperationStatusInfo status)
        {
            _operationStatus.Add(status);
        }

        public void AddRange(IEnumerable<OperationStatusInfo> results)
        {
            _operationStatus.AddRange(results);
        }

        public OperationStatus GetResultStatus()
        {
            // Any entry other than None makes the outcome Failed, so a single failed status among
            // many successes fails the whole operation.
            OperationStatusInfo firstResult = _operationStatus.FirstOrDefault(el => el != OperationStatusInfo.None);
            return firstResult != OperationStatusInfo.None ? OperationStatus.Failed : OperationStatus.Success;
        }

        public static OperationExecutionResult GetMergedResult(IEnumerable<MergeOperationResults> results)
        {
            // Null elements are tolerated later, but a null or empty sequence is rejected here.
            if (results == null || !results.Any())
            {
                throw new ArgumentNullException("Operation results are null or empty");
            }
            // Types are combined with bitwise OR, so inputs whose types have values 1 and 2 yield
            // a merged type of 3.
            IEnumerable<SubmitOperationTypeResult> operationTypeArray = results.Where(el => el != null).Select(el => el.OperationType).Distinct();
            SubmitOperationTypeResult operationType = 0x0;
            foreach (SubmitOperationTypeResult item in operationTypeArray)
            {
                operationType |= item;
            }
            MergeOperationResults consolidatedResult = new MergeOperationResults(operationType);
            Dictionary<SubmitOperationTypeResult, OperationStatus> subOperationResult = new Dictionary<SubmitOperationTypeResult, OperationStatus>();
            List<SubOperationDetailedJSONResult> subOperationDetailedJsonResult = new List<SubOperationDetailedJSONResult>();
            Dictionary<string, string> additionalParams = new Dictionary<string, string>();
            // Each non-null collector needs a distinct OperationType, because a repeat makes
            // Dictionary.Add throw ArgumentException. Statuses go into the consolidated list in
            // input order, so the earliest failure across the inputs becomes the merged
            // StatusInfo.
            foreach (MergeOperationResults result in results)
            {
                if (result != null)
                {
                    OperationStatus status = result.GetResultStatus();
                    subOperationResult.Add(result.OperationType, status);
                    consolidatedResult.MergeOperationResult(result);
                    // Records are gathered here rather than by MergeOperationResult, which copies
                    // only statuses.
                    subOperationDetailedJsonResult.AddRange(result.SubOperationDetailedJsonResult);
                    // Stores the type name with its status text; for example, a failed collector
                    // adds its type name mapped to "Failed".
                    additionalParams.Add(result.OperationType.ToString(), status.ToString());
                }
            }
            return consolidatedResult.GetOperationResult(subOperationDetailedJsonResult, additionalParams);
        }

        // Metoda ułatwiająca dodanie OperationDetailedJSONResult.
        public void AddOperationDetail(SubOperationType type, string operationDisplayName, string operationValue, OperationStatusInfo operationStatusInfo)
        {
            AddOperationDetail(type, operationDisplayName, operationValue, operationStatusInfo, GetOperationStatus(operationStatusInfo));
        }

        /// <summary>
        /// The explicit operationStatus is stored only on the record. The status list still
        /// receives operationStatusInfo, so GetResultStatus follows the reason even if the two
        /// disagree.
        /// </summary>
        public void AddOperationDetail(SubOperationType type, string operationDisplayName, string operationValue, OperationStatusInfo operationStatusInfo, OperationStatus operationStatus)
        {
            SubOperationDetailedJSONResult subOperationDetailedJSONResult = new SubOperationDetailedJSONResult
            {
                Name = operationDisplayName,
                Value = operationValue,
                Type = type,
                Reason = operationStatusInfo,
                Result = operationStatus
            };
            AddOperationDetail(subOperationDetailedJSONResult);
        }

        public void AddOperationDetail(IEnumerable<SubOperationDetailedJSONResult> subOperationDetailedJsonResults)
        {
            foreach (SubOperationDetailedJSONResult subOperationDetailedJsonResult in subOperationDetailedJsonResults)
            {
                AddOperationDetail(subOperationDetailedJsonResult);
            }
        }

        /// <summary>
        /// Every other AddOperationDetail overload ends here, which keeps the status list and the
        /// record list in step.
        /// </summary>
        public void AddOperationDetail(SubOperationDetailedJSONResult subOperationDetailedJSONResult)
        {
            _operationStatus.Add(subOperationDetailedJSONResult.Reason);
            _subOperationDetailedJsonResult.Add(subOperationDetailedJSONResult);
        }

        public void AddOperationDetail(List<UserOperationResult> results, SubOperationType subOperationType)
        {
            foreach (UserOperationResult result in results)
            {
                AddOperationDetail(result, subOperationType);
            }
        }

        /// <summary>
        /// Uses the login as the record name and leaves Value unset. The status comes from the
        /// reason through GetOperationStatus.
        /// </summary>
        public void AddOperationDetail(UserOperationResult result, SubOperationType subOperationType)
        {
            SubOperationDetailedJSONResult subOperationDetailedJSONResult = new SubOperationDetailedJSONResult
            {
                Type = subOperationType,
                Name = result.Login,
                Result = GetOperationStatus(result.Reason),
                Reason = result.Reason
            };
            AddOperationDetail(subOperationDetailedJSONResult);
        }

        /// <summary>
        /// Applies the same rule as GetResultStatus to one value: None means Success, anything else
        /// means Failed.
        /// </summary>
        public static OperationStatus GetOperationStatus(OperationStatusInfo operationStatusInfo)
        {
            OperationStatus operationStatus = OperationStatus.Success;
            if (operationStatusInfo != OperationStatusInfo.None)
            {
                operationStatus = OperationStatus.Failed;
            }
            return operationStatus;
        }

        private OperationExecutionResult GetOperationResult(IEnumerable<SubOperationDetailedJSONResult> subOperationDetailedJsonResultCollection, Dictionary<string, string> additionalParams)
        {
            // The earliest non-None status in the list becomes StatusInfo. The execution chain is
            // marked to continue whether or not the operation failed.
            OperationStatusInfo operationStatusInfo = _operationStatus.FirstOrDefault(el => el != OperationStatusInfo.None);
            OperationExecutionStatus operationStatus = (operationStatusInfo == OperationStatusInfo.None
                ? OperationExecutionStatus.Success
                : OperationExecutionStatus.Failed);

            OperationStatusInfo statusInfo = (operationStatusInfo == OperationStatusInfo.None)
                ? OperationStatusInfo.None
                : operationStatusInfo;

            return new OperationExecutionResult()
            {
                ContinueTargetExecutionChain = true,
                Status = operationStatus,
                StatusInfo = statusInfo,
                OperationOutputResult = new OperationDetailedJSONResult()
                {
                    SubOperation = subOperationDetailedJsonResultCollection,
                    AdditionalParams = additionalParams,
                },
            };
        }

        /// <summary>
        /// Reads the other collector's private list, which C# allows within the same class. Records
        /// are not copied here.
        /// </summary>
        private void MergeOperationResult(MergeOperationResults concurentResult)
        {
            _operationStatus.AddRange(concurentResult._operationStatus);
        }
    }
}
