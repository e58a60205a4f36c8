/*
 * Defines the exception that TypedJobOperator2 throws for missing records, a missing service and
 * job-log requests.
 */
namespace VELRITIX.AccessDevice.JobController.Exceptions
{
    public class JobOperatorException : JobControllerException
    {
        public JobOperatorException(string message)
            : base(message)
        {
        }
    }
}
