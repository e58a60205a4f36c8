using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager.Util
{
    /// <summary>
    /// Helpers for task states.
    /// </summary>
    public static class TaskManagerHelper
    {
        /// <summary>
        /// True for the states a task ends in (the ones it can be resubmitted from):
        /// completed, failed and completed with errors.
        /// </summary>
        public static bool IsCompletedStatus(Status status)
        {
            return status == Status.Completed
                || status == Status.Failed
                || status == Status.CompletedWithErrors;
        }

        /// <summary>
        /// True for the states of an operation that succeeded.
        /// </summary>
        public static bool IsSuccessStatus(OperationStatus status)
        {
            switch (status)
            {
                case OperationStatus.Success:
                case OperationStatus.Successful:
                case OperationStatus.successful:
                case OperationStatus.Successfully:
                case OperationStatus.Succeeded:
                case OperationStatus.SUCCEEDED:
                case OperationStatus.Succeed:
                case OperationStatus.Completed:
                case OperationStatus.Done:
                case OperationStatus.Ok:
                case OperationStatus.OK:
                    return true;
                default:
                    return false;
            }
        }
    }
}
