using System;

namespace OBROVIK.Utility.DomainModel.Exceptions
{
    /// <summary>
    /// Thrown when an item with the same name or key already exists.
    /// </summary>
    public class AlreadyExistException : Exception
    {
        public AlreadyExistException()
        {
        }

        public AlreadyExistException(string message)
            : base(message)
        {
        }

        public AlreadyExistException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
