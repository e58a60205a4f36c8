using System;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace OBROVIK.UnitTests.Mocks
{
    /// <summary>
    /// Builds a SqlException through non-public constructors, since it has no public one. If a
    /// With... method is not called, its field stays 0 or null.
    /// </summary>
    public class SqlExceptionBuilder
    {
        private int _errorNumber;
        private string _errorMessage;

        /// <summary>
        /// Build the target.
        /// </summary>
        /// <remarks>
        /// A sql exception shouldn't really be constructed in this fashion, but it is the
        /// cleanest way to be able to mock a SqlException for testing purposes.
        /// </remarks>
        /// <returns></returns>
        public SqlException Build()
        {
            var sqlError = GetSqlError();

            var sqlErrors = GetSqlErrorCollection(sqlError);

            return GetSqlException(sqlErrors);
        }

        /// <summary>
        /// Use the error number to build the sql exception.
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public SqlExceptionBuilder WithErrorNumber(int number)
        {
            // Each With... method returns this so calls can chain before Build.
            _errorNumber = number;
            return this;
        }

        /// <summary>
        /// Uses the error message to build the sql exception.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public SqlExceptionBuilder WithErrorMessage(string message)
        {
            _errorMessage = message;
            return this;
        }

        private SqlError GetSqlError()
        {
            // Picks the non-public constructor with eight parameters. If none has eight,
            // FirstOrDefault gives null and Invoke throws NullReferenceException.
            var sqlErrorConstructor = typeof(SqlError).GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance)
                .FirstOrDefault(a => a.GetParameters().Count() == 8);

            // Only the error number is meaningful. The other arguments are zero, empty strings or
            // a bare Exception.
            return sqlErrorConstructor.Invoke(new object[] { _errorNumber,
                default(byte), default(byte), string.Empty,
                string.Empty, string.Empty, 0, new Exception() }) as SqlError;
        }

        private SqlErrorCollection GetSqlErrorCollection(SqlError sqlError)
        {
            // Index 0 relies on the first non-public constructor taking no arguments, which
            // matches the empty array.
            var sqlErrorCollection = typeof(SqlErrorCollection)
                .GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic)[0].Invoke(new object[] { }) as SqlErrorCollection;

            // add the above error to the errors...
            (typeof(SqlErrorCollection)
                .GetMethod("Add", BindingFlags.NonPublic | BindingFlags.Instance)).Invoke(sqlErrorCollection, new object[] { sqlError });

            return sqlErrorCollection;
        }

        private SqlException GetSqlException(SqlErrorCollection sqlErrors)
        {
            // The WithErrorMessage text becomes the exception's own message, not the SqlError's.
            // Index 0 must take these four arguments in this order.
            return typeof(SqlException)
                .GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic)[0].Invoke(new object[] {
                    _errorMessage,
                    sqlErrors, default(Exception),
                    Guid.NewGuid() }) as SqlException;
        }
    }
}
