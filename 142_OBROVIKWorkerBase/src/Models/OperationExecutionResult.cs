using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Worker.Base.Models
{
    /// <summary>
    /// The result of an operation executed by a worker, sent back to the task manager.
    /// </summary>
    public class OperationExecutionResult
    {
        /// <summary>The outcome.</summary>
        [JsonProperty("status")]
        public OperationExecutionStatus Status { get; set; }

        /// <summary>Detail of the outcome.</summary>
        [JsonProperty("statusInfo")]
        public OperationStatusInfo StatusInfo { get; set; }

        /// <summary>Per sub operation results and additional values.</summary>
        [JsonProperty("operationOutputResult")]
        public OperationDetailedJSONResult OperationOutputResult { get; set; }

        /// <summary>When set, the task manager does not retry the operation.</summary>
        [JsonProperty("ignoreRetrySettings")]
        public bool IgnoreRetrySettings { get; set; }

        /// <summary>When set, the following operations on the same target still run after a failure.</summary>
        [JsonProperty("continueTargetExecutionChain")]
        public bool ContinueTargetExecutionChain { get; set; }

        /// <summary>Marks the operation as done without fault.</summary>
        public void Success()
        {
            Status = OperationExecutionStatus.Success;
            StatusInfo = OperationStatusInfo.Ok;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"Status={Status}, StatusInfo={StatusInfo}, IgnoreRetrySettings={IgnoreRetrySettings}, ContinueTargetExecutionChain={ContinueTargetExecutionChain}";
        }
    }
}
