using System;
using System.Collections.Generic;
using System.Data;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.DataAccess.DbController.Controller
{
    /// <summary>
    /// One open database connection with an optional transaction. Every statement runs on that
    /// connection; disposing the controller rolls back a transaction that was not committed and
    /// closes the connection.
    /// </summary>
    public interface IDbController : IDisposable
    {
        /// <summary>
        /// Command timeout in seconds for the statements of this controller; null keeps the
        /// provider default.
        /// </summary>
        int? CustomTimeout { get; set; }

        DatabaseName GetDatabaseName();

        IDbConnection GetConnection();

        void BeginTransaction();

        void BeginTransaction(IsolationLevel isolationLevel);

        void Commit();

        void Rollback();

        /// <summary>
        /// Creates a parameter; null becomes DBNull, enums are stored as their numeric value.
        /// </summary>
        IDbDataParameter CreateParameter(string name, object value);

        IDbDataParameter CreateParameter(string name, object value, DbType dbType);

        /// <summary>
        /// Creates a parameter for a BLOB column (binary for byte arrays, text otherwise).
        /// </summary>
        IDbDataParameter CreateBlobParameter(string name, object value);

        /// <summary>
        /// Creates one parameter per value, named name0, name1, ...
        /// </summary>
        IEnumerable<IDbDataParameter> CreateParameters<T>(string name, IEnumerable<T> values);

        /// <summary>
        /// Prepares a command on the connection (and transaction) of this controller so it can
        /// be run several times with changed parameter values.
        /// </summary>
        IDbCommand CreateCommand(string query, params IDbDataParameter[] parameters);

        /// <summary>
        /// A command without text on this controller's connection, for builders that create
        /// their parameters from it before the query text is known.
        /// </summary>
        IDbCommand CreateCommand();

        int ExecuteNonQuery(string query, params IDbDataParameter[] parameters);

        int ExecuteNonQuery(string query, IEnumerable<IDbDataParameter> parameters);

        object ExecuteScalar(string query, params IDbDataParameter[] parameters);

        object ExecuteScalar(string query, IEnumerable<IDbDataParameter> parameters);

        /// <summary>
        /// Runs the query and hands the whole reader to <paramref name="converter"/>.
        /// </summary>
        T Select<T>(string queryString, Func<IDataReader, T> converter);

        T Select<T>(string queryString, IDbDataParameter[] parameters, Func<IDataReader, T> converter);

        T Select<T>(string queryString, IEnumerable<IDbDataParameter> parameters, Func<IDataReader, T> converter);

        /// <summary>
        /// Runs the query and maps every row with <paramref name="readRow"/>.
        /// </summary>
        List<T> SelectMultiple<T>(string query, Func<IDataReader, T> readRow);

        List<T> SelectMultiple<T>(string query, IDbDataParameter[] parameters, Func<IDataReader, T> readRow);

        List<T> SelectMultiple<T>(string query, IEnumerable<IDbDataParameter> parameters, Func<IDataReader, T> readRow);
    }
}
