using System;

namespace OBROVIK.DataAccess.DbManager
{
    /// <summary>
    /// Exception for invalid database configuration during login.
    /// </summary>
    [Serializable]
    public class DbValidityException : Exception
    {
        /// <summary>
        /// Raised when database settings are found invalid at login.
        /// </summary>
        public DbValidityException(string message) : base(message)
        {
        }

        public DbValidityException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
