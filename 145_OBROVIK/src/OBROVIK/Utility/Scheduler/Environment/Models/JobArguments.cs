namespace OBROVIK.Utility.Scheduler.Environment.Models
{
    /// <summary>
    /// Values handed to a job; it reads them from its job data map under the same keys.
    /// </summary>
    public class JobArguments
    {
        /// <summary>The values by key.</summary>
        public Dictionary<string, object> Arguments { get; set; } = new Dictionary<string, object>();
    }
}
