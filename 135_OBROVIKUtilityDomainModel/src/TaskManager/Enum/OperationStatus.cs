/*
 * Lists every status an operation or sub operation can report, as one flat enum whose members take
 * their values by position from 0.
 */
namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// Overall result of an operation or sub operation.
    /// </summary>
    public enum OperationStatus
    {
        /// <summary>
        /// Failed is 0, so an unset OperationStatus reads as Failed; each spelling is its own
        /// value, for example FAILED is 20, so a check against one member never matches another.
        /// </summary>
        Failed,
        Success,
        Error,
        Timeout,
        Failure,
        Fail,
        TIMEOUT,
        MODEL_TIMEOUT,
        Successful,
        failure,
        Completed,
        Succeeded,
        InProgress,
        Ok,
        Succeed,
        ConnectionProblem,
        SUCCEEDED,
        successful,
        ConnectionError,
        Exception,
        FAILED,
        Warning,
        OK,
        Skipped,
        Aborted,
        Successfully,
        Cancel,
        PENDING,
        SubOperation,
        SkippedProcessing,
        Cancelled,
        Done,
        SnmpNoresponse,
    }
}
