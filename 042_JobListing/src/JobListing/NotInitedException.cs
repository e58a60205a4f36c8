/*
 * Defines the exception that the model handlers raise when a lookup runs before their XML document
 * has been loaded.
 */
namespace JobListing
{
    using VELRITIX.AccessDevice.JobController.Exceptions;

    internal class NotInitedException : JobControllerException
    {
        public NotInitedException()
            : base()
        {
        }

        public NotInitedException(string message)
            : base(message)
        {
        }
    }
}
