namespace VELRITIX.AccessDevice.HyPASController.Models
{
    /// <summary>
    /// The result of HyPAS control action.
    /// </summary>
    public enum Result
    {
        /// <summary>
        /// The result of HyPAS control action is successful.
        /// </summary>
        SUCCESS,
        /// <summary>
        /// The result of HyPAS control action is failed.
        /// </summary>
        FAILED,
        /// <summary>
        /// HyPAS control action is cancelled.
        /// </summary>
        CANCELLED,
        /// <summary>
        /// There is not result of HyPAS control action.
        /// </summary>
        NO_RESULT,
        // The HyPAS worker's (100) names. Unknown is its own member; the others are the same
        // results under the worker's names, so they share the value of the name above.
        Unknown,
        OK = SUCCESS,
        Success = SUCCESS,
        Failed = FAILED,
        NA = NO_RESULT,
        // 041's legacy controller's name for a successful result.
        SUCCEED = SUCCESS,
    }
}
