/*
 * Defines a job controller exception that must be raised with a message.
 */
namespace VELRITIX.AccessDevice.JobController.Exceptions
{
    public class JobNotFoundException : JobControllerException
    {
        public JobNotFoundException(string message)
            : base(message)
        {
        }
    }
}
