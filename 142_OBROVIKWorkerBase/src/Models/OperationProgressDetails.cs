using Newtonsoft.Json;

namespace OBROVIK.Worker.Base.Models
{
    /// <summary>
    /// A progress report of a running operation.
    /// </summary>
    public class OperationProgressDetails
    {
        /// <summary>The reached progress.</summary>
        [JsonProperty("progress")]
        public OperationProgressState Progress { get; set; }
    }
}
