using System;

namespace OBROVIK.Service.SystemConfiguration.Services
{
    /// <summary>
    /// Thrown when a certificate given for HTTPS cannot be read with its password.
    /// </summary>
    public class InvalidCertificateException : Exception
    {
        public InvalidCertificateException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
