using System;

namespace OBROVIK.Utility.DomainModel.Exceptions
{
    /// <summary>
    /// Thrown when the maximum number of items is already reached.
    /// </summary>
    public class MaximimNumberReachedException : Exception
    {
        public MaximimNumberReachedException()
        {
        }

        public MaximimNumberReachedException(string message)
            : base(message)
        {
        }

        public MaximimNumberReachedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
