using System;
using System.Data.Common;
using System.Runtime.ExceptionServices;

namespace OBROVIK.Utility.DomainModel.Exceptions
{
    /// <summary>
    /// Lets a database error leave a catch block that would otherwise turn it into an answer of its
    /// own, so that the API gate's exception handler answers it as "database not available".
    /// </summary>
    public static class ExceptionsHelper
    {
        /// <summary>
        /// Rethrows <paramref name="ex"/> (with its stack trace) when it or one of its inner
        /// exceptions is a database error; returns otherwise.
        /// </summary>
        public static void ThrowIfDatabaseNotAvaileble(Exception ex)
        {
            for (var current = ex; current != null; current = current.InnerException)
            {
                if (current is DbException)
                {
                    ExceptionDispatchInfo.Capture(ex).Throw();
                }
            }
        }
    }
}
