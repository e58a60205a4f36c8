using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Worker.Base.Models
{
    /// <summary>
    /// One operation of a task, as the task manager hands it to a worker.
    /// </summary>
    public class OperationDetails
    {
        /// <summary>Id of the task the operation belongs to.</summary>
        [JsonProperty("taskId")]
        public int TaskId { get; set; }

        /// <summary>Id of the operation within the task manager.</summary>
        [JsonProperty("operationId")]
        public int OperationId { get; set; }

        /// <summary>What to execute.</summary>
        [JsonProperty("operationType")]
        public OperationType OperationType { get; set; }

        /// <summary>The operation parameters as JSON.</summary>
        [JsonProperty("parameters")]
        public string Parameters { get; set; }

        /// <summary>The target (device id or address, see <see cref="TargetType"/>).</summary>
        [JsonProperty("target")]
        public string Target { get; set; }

        /// <summary>What <see cref="Target"/> names.</summary>
        [JsonProperty("targetType")]
        public OperationTargetType TargetType { get; set; }
    }
}
