/*
 * Exception that keeps the text of the SQL statement that failed, fixed at construction, plus a
 * SourceFile callers may set later. The Firebird manager's ExecuteScript raises it with the
 * statement that threw.
 */
using System;

namespace OBROVIK.DataAccess.DbManager
{
    /// <summary>
    ///  Custom exception for firebird script.
    /// </summary>
    public class SqlStatementException : Exception
    {
        private readonly string _sqlStatement;
        private string _sourceFile;

        public string SqlStatement => _sqlStatement;

        /// <summary>
        /// File with sql script
        /// </summary>
        public string SourceFile
        {
            get => _sourceFile;
            set => _sourceFile = value;
        }

        public SqlStatementException(string message, string sqlStatement, Exception inner) : base(message, inner)
        {
            _sqlStatement = sqlStatement;
        }
    }
}
