using Newtonsoft.Json;
using OBROVIK.Worker.Base.Models;

namespace OBROVIK.Worker.Base.Common.Model
{
    /// <summary>
    /// Body of the request the task manager sends to a worker to execute one operation.
    /// </summary>
    public class ExecuteOperationRequest
    {
        /// <summary>The operation to execute.</summary>
        [JsonProperty("operation")]
        public OperationDetails Operation { get; set; }

        /// <summary>Higher values are executed first when the worker is busy.</summary>
        [JsonProperty("priority")]
        public int Priority { get; set; }
    }
}
