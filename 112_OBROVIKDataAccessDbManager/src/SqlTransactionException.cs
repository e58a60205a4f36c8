using System;

namespace OBROVIK.DataAccess.DbManager
{
    /// <summary>
    ///  Custom exception for firebird script.
    /// </summary>
    public class SqlTransactionException : Exception
    {
        /// <summary>
        /// Settable afterwards so the failing script file can be recorded.
        /// </summary>
        public string SourceFile { get; set; }

        public SqlTransactionException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
