using System;

namespace VELRITIX.AccessDevice.MediaCatalog.Exceptions
{
    /// <summary>
    /// Exception for errors raised by the media catalog controller.
    /// </summary>
    public class MediaCatalogControllerException : Exception
    {
        /// <summary>Initializes a new instance of <see cref="MediaCatalogControllerException"/>.</summary>
        public MediaCatalogControllerException()
        {
        }

        /// <summary>Initializes a new instance of <see cref="MediaCatalogControllerException"/> with an error message.</summary>
        /// <param name="message">The exception message.</param>
        public MediaCatalogControllerException(string message) : base(message)
        {
        }

        /// <summary>Initializes a new instance of <see cref="MediaCatalogControllerException"/> with an error message and a reference to the inner exception that caused this exception.</summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The exception that caused this exception.</param>
        public MediaCatalogControllerException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
