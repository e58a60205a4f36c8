/*
 * Defines a job controller exception that can be raised with or without a message.
 */
namespace VELRITIX.AccessDevice.JobController.Exceptions
{
    public class JobTimeoutException : JobControllerException
    {
        public JobTimeoutException()
            : base()
        {
        }

        public JobTimeoutException(string message) : base(message)
        {
        }
    }
}
