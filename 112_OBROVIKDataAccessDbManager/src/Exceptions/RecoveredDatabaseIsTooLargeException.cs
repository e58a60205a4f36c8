/*
 * Defines an exception whose only data is the message passed to Exception.
 */
using System;

namespace OBROVIK.DataAccess.DbManager.Exceptions
{
    public class RecoveredDatabaseIsTooLargeException : Exception
    {
        public RecoveredDatabaseIsTooLargeException(string message) : base(message)
        {
        }
    }
}
