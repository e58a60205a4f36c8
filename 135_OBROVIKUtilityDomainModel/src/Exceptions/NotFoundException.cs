using System;

namespace OBROVIK.Utility.DomainModel.Exceptions
{
    /// <summary>
    /// Thrown when an item that was asked for does not exist.
    /// </summary>
    public class NotFoundException : Exception
    {
        public NotFoundException()
        {
        }

        public NotFoundException(string message)
            : base(message)
        {
        }

        public NotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
