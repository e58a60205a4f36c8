/*
 * Holds one lazily created ProtectionService that owns a data protector, a string protector and a
 * password protector. Each protector is built once in the private constructor and exposed through
 * read-only properties. Instance creates the object under a lock on first access. Callers on
 * different threads then share the same protector objects without further locking.
 * ProtectionException is the single exception type the protectors raise, wrapping the underlying
 * error.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Security.Protection.Resources;

namespace VELRITIX.AccessDevice.DeviceController.Core.Security.Protection
{
    /// <summary>
    /// Defines a resource for protecting sensitive data
    /// </summary>
    public class ProtectionService
    {
        #region Member Fields

        private readonly IDataProtector dataProtector;
        private readonly IStringProtector stringProtector;
        private readonly IPasswordProtector passwordProtector;
        
        // singleton
        private static ProtectionService instance = null;
        /// <summary>
        /// Guards only the creation check in Instance, not calls made on the protectors.
        /// </summary>
        private static readonly object objectLock = new object();

        #endregion

        #region Constructor /Destructors

        /// <summary>
        /// Constructor
        /// </summary>
        private ProtectionService()
        {
            // If any protector constructor throws, for instance when PasswordProtector cannot get
            // its password, instance stays null and the next Instance access tries again.
            this.dataProtector = new DataProtector();
            this.stringProtector = new XmlStringProtector();
            this.passwordProtector = new PasswordProtector();
        }

        #endregion

        #region Singleton and Public Method
        /// <summary>
        /// Creates only one ProtectionService to issue data protection
        /// </summary>
        public static ProtectionService Instance
        {
            get
            {
                // The lock is taken on every access, even after creation, which makes the null
                // check and the assignment atomic. Two threads therefore never each build a
                // service.
                lock (objectLock)
                {
                    if (instance == null)
                    {
                        instance = new ProtectionService();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Gets a data protector
        /// </summary>
        public IDataProtector DataProtector
        {
            get { return dataProtector; }
        }

        /// <summary>
        /// Gets a string protector
        /// </summary>
        public IStringProtector StringProtector
        {
            get { return stringProtector; }
        }

        /// <summary>
        /// Gets a password protector
        /// </summary>
        public IPasswordProtector PasswordProtector
        {
            get { return passwordProtector; }
        }
        #endregion
    }

    /// <summary>
    /// Defines an exception when a problem occurs during data protection
    /// </summary>
    public class ProtectionException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the ProtectionException class
        /// </summary>
        public ProtectionException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ProtectionException class with a specified error message
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception</param>
        public ProtectionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ProtectionException class with a specified error message
        /// and a reference to the inner exception that is the cause of this exception
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception</param>
        /// <param name="innerException">The exception that is the cause of the current exception</param>
        public ProtectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
