/*
 * Fluent builder that produces SqlException instances for tests. SqlError, SqlErrorCollection and
 * SqlException have no public constructors, so Build creates each through reflection on non-public
 * members. It wraps one error carrying the configured number in a collection, then wraps that
 * collection in the exception carrying the configured message.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace VELRITIX.UnitTests.Mocks
{
    public class SqlExceptionBuilder
    {
        private int errorNumber;
        private string errorMessage;
        public SqlException Build()
        {
            SqlError sqlError = this.CreateSqlError();
            SqlErrorCollection sqlErrorCollection = this.CreateSqlErrorCollection(sqlError);
            return this.CreateSqlException(sqlErrorCollection);
        }

        /// <summary>
        /// Both setters return this so calls chain; unset fields stay 0 and null.
        /// </summary>
        public SqlExceptionBuilder WithErrorNumber(int number)
        {
            this.errorNumber = number;
            return this;
        }
        public SqlExceptionBuilder WithErrorMessage(string message)
        {
            this.errorMessage = message;
            return this;
        }
        private SqlError CreateSqlError()
        {
            // Picks the constructor with eight parameters: the error number goes first, the rest
            // are zeros, empty strings and a new Exception. If none matches, FirstOrDefault gives
            // null and Invoke throws NullReferenceException.
            return typeof(SqlError).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic).FirstOrDefault(c => c.GetParameters().Count() == 8)
                 .Invoke(new object[] { this.errorNumber, (byte)0, (byte)0, string.Empty, string.Empty, string.Empty, 0, new Exception() }) as SqlError;
        }
        private SqlErrorCollection CreateSqlErrorCollection(SqlError sqlError)
        {
            var sqlErrorCollection = typeof(SqlErrorCollection).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic)[0].Invoke(new object[] { }) as SqlErrorCollection;
            // Add is non-public, so the error is inserted by reflection.
            typeof(SqlErrorCollection).GetMethod("Add", BindingFlags.Instance | BindingFlags.NonPublic)
                 .Invoke(sqlErrorCollection, new object[] { sqlError });

            return sqlErrorCollection;
        }
        private SqlException CreateSqlException(SqlErrorCollection sqlErrorCollection)
        {
            // Uses the first non-public constructor, passing the message, the errors, a null inner
            // exception and a new Guid.
            return typeof(SqlException).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic)[0]
                 .Invoke(new object[] { this.errorMessage, sqlErrorCollection, null, Guid.NewGuid() }) as SqlException;
        }
    }
}
