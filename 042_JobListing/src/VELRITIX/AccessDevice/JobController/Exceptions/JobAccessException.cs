/*
 * Defines a job controller exception that carries no message of its own.
 */
namespace VELRITIX.AccessDevice.JobController.Exceptions
{
    public class JobAccessException : JobControllerException
    {
        public JobAccessException()
            : base()
        {
        }
    }
}
