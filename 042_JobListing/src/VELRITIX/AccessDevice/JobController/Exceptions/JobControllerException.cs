/*
 * Defines the base exception from which the job access, not-found, operator, timeout and
 * not-inited exceptions derive.
 */
namespace VELRITIX.AccessDevice.JobController.Exceptions
{
    using System;

    public class JobControllerException : Exception
    {
        public JobControllerException() : base()
        {
        }

        public JobControllerException(string message) : base(message)
        {
        }
    }
}
