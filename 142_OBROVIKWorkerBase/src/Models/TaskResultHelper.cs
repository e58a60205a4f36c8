using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Worker.Base.Models
{
    /// <summary>
    /// Builds the usual <see cref="OperationExecutionResult"/>s of a worker operation: one sub
    /// operation result carrying a status, a reason and an optional value or message.
    /// </summary>
    public static class TaskResultHelper
    {
        /// <summary>
        /// A successful result with one successful sub operation of the given type.
        /// </summary>
        public static OperationExecutionResult GetOkResult(SubOperationType subOperationType, string value = null)
        {
            return CreateResult(OperationExecutionStatus.Success, OperationStatusInfo.Ok,
                CreateSubOperation(subOperationType, OperationStatus.Success, OperationStatusInfo.Ok, value));
        }

        /// <summary>
        /// A failed result with one failed sub operation giving the reason and an optional message.
        /// </summary>
        public static OperationExecutionResult GetErrorResult(SubOperationType subOperationType, OperationStatusInfo reason, string message = null)
        {
            return CreateResult(OperationExecutionStatus.Failed, reason,
                CreateSubOperation(subOperationType, OperationStatus.Failed, reason, message));
        }

        /// <summary>
        /// A failed result whose sub operation names the parameter concerned and its value after
        /// the message; with <paramref name="ignoreRetrySettings"/> set, the task manager does not
        /// retry it.
        /// </summary>
        public static OperationExecutionResult GetErrorResult(SubOperationType subOperationType, OperationStatusInfo reason, string message,
            string parameterName, string parameterValue, bool ignoreRetrySettings = false)
        {
            var text = string.IsNullOrEmpty(parameterName) ? message : $"{message} ({parameterName} = {parameterValue})";
            var result = GetErrorResult(subOperationType, reason, text);
            result.IgnoreRetrySettings = ignoreRetrySettings;
            return result;
        }

        /// <summary>
        /// A failed result with an unknown error and no sub operation.
        /// </summary>
        public static OperationExecutionResult GetUnknownError()
        {
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Failed,
                StatusInfo = OperationStatusInfo.UnknownError
            };
        }

        /// <summary>
        /// A failed result with an unknown error reported for the given sub operation; with
        /// <paramref name="ignoreRetrySettings"/> set, the task manager does not retry it.
        /// </summary>
        public static OperationExecutionResult GetUnknownError(SubOperationType subOperationType, string message, bool ignoreRetrySettings = false)
        {
            var result = CreateResult(OperationExecutionStatus.Failed, OperationStatusInfo.UnknownError,
                CreateSubOperation(subOperationType, OperationStatus.Failed, OperationStatusInfo.UnknownError, message));
            result.IgnoreRetrySettings = ignoreRetrySettings;
            return result;
        }

        /// <summary>
        /// A failed result for an operation type the worker does not handle; it is not retried.
        /// </summary>
        public static OperationExecutionResult GetInvalidOperationType()
        {
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Failed,
                StatusInfo = OperationStatusInfo.OperationNotSupported,
                IgnoreRetrySettings = true
            };
        }

        /// <summary>
        /// A failed result for a device that refused the credentials; it is not retried.
        /// </summary>
        public static OperationExecutionResult CreateAuthError(SubOperationType subOperationType)
        {
            var result = CreateResult(OperationExecutionStatus.Failed, OperationStatusInfo.AuthenticationError,
                CreateSubOperation(subOperationType, OperationStatus.Failed, OperationStatusInfo.AuthenticationError, null));
            result.IgnoreRetrySettings = true;
            return result;
        }

        /// <summary>
        /// Adds the sub operation results and additional parameters of <paramref name="other"/>
        /// to <paramref name="target"/>; the merged result takes the worse of the two statuses
        /// (a failure over an error-finished run over a success) with its reason.
        /// </summary>
        public static void MergeWith(OperationExecutionResult target, OperationExecutionResult other)
        {
            if (target == null || other == null)
            {
                return;
            }

            var otherOutput = other.OperationOutputResult;
            if (otherOutput != null)
            {
                var targetOutput = target.OperationOutputResult ??= new OperationDetailedJSONResult();
                if (otherOutput.SubOperation != null)
                {
                    targetOutput.SubOperation = (targetOutput.SubOperation ?? Enumerable.Empty<SubOperationDetailedJSONResult>())
                        .Concat(otherOutput.SubOperation).ToList();
                }

                if (otherOutput.AdditionalParams != null)
                {
                    targetOutput.AdditionalParams ??= new Dictionary<string, string>();
                    foreach (var param in otherOutput.AdditionalParams)
                    {
                        targetOutput.AdditionalParams[param.Key] = param.Value;
                    }
                }
            }

            if (Severity(other.Status) > Severity(target.Status))
            {
                target.Status = other.Status;
                target.StatusInfo = other.StatusInfo;
            }
        }

        private static int Severity(OperationExecutionStatus status)
        {
            return status switch
            {
                OperationExecutionStatus.Failed => 2,
                OperationExecutionStatus.CompletedWithError => 1,
                _ => 0
            };
        }

        private static OperationExecutionResult CreateResult(OperationExecutionStatus status, OperationStatusInfo statusInfo,
            SubOperationDetailedJSONResult subOperation)
        {
            return new OperationExecutionResult
            {
                Status = status,
                StatusInfo = statusInfo,
                OperationOutputResult = new OperationDetailedJSONResult
                {
                    SubOperation = new List<SubOperationDetailedJSONResult> { subOperation }
                }
            };
        }

        private static SubOperationDetailedJSONResult CreateSubOperation(SubOperationType type, OperationStatus status,
            OperationStatusInfo reason, string value)
        {
            return new SubOperationDetailedJSONResult
            {
                Type = type,
                Name = type.ToString(),
                Value = value,
                Result = status,
                Reason = reason
            };
        }
    }
}
