namespace OBROVIK.Utility.Common.DistinguishableLogging
{
    /// <summary>
    /// Outcome written with a distinguishable log entry.
    /// </summary>
    public enum LogStatus
    {
        /// <summary>
        /// The operation failed.
        /// </summary>
        F,
    }
}
