/*
 * Wraps one ADO.NET connection for a single unit of work. The connection opens on first use, every
 * command the controller builds joins the one open transaction, and Dispose rolls back anything
 * uncommitted before it closes the connection. Parameters are created through the provider so that
 * dialect subclasses can adjust names and BLOB types, and every value passes through ToDbValue.
 * Each Execute and Select call builds, runs and disposes its own command and detaches the
 * parameters afterwards. Transactions nest by counting, so only the outermost Commit reaches the
 * database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.DataAccess.DbController.Controller
{
    /// <summary>
    /// <see cref="IDbController"/> over an ADO.NET connection; the dialect classes supply the
    /// connection and the provider specific parameter details.
    /// </summary>
    public abstract class DbController : IDbController
    {
        /// <summary>
        /// Owned by the controller and disposed with it; it is never replaced, so all commands
        /// share it.
        /// </summary>
        private readonly DbConnection connection;
        /// <summary>
        /// The open transaction, or null when there is none; BuildCommand attaches it to every
        /// command.
        /// </summary>
        private DbTransaction transaction;
        /// <summary>
        /// Counts BeginTransaction calls beyond the first whose Commit is still pending. For
        /// example, begin, begin, commit leaves 0 with the transaction still open, and a second
        /// commit ends it.
        /// </summary>
        private int nestedTransactions;
        private bool disposed;

        protected DbController(DbConnection connection)
        {
            this.connection = connection ?? throw new ArgumentNullException(nameof(connection));
        }

        /// <summary>
        /// Command timeout in seconds for every command built after it is set; null keeps the
        /// provider's default.
        /// </summary>
        public int? CustomTimeout { get; set; }

        public abstract DatabaseName GetDatabaseName();

        /// <summary>
        /// Opens the connection if needed before handing it out; the controller still owns it and
        /// disposes it in Dispose.
        /// </summary>
        public IDbConnection GetConnection()
        {
            EnsureOpen();
            return connection;
        }

        public void BeginTransaction()
        {
            BeginTransaction(IsolationLevel.ReadCommitted);
        }

        public void BeginTransaction(IsolationLevel isolationLevel)
        {
            // A transaction begun while one is open joins it: its commit is the outer one's.
            if (transaction != null)
            {
                // The isolation level of a nested call is ignored; the outer transaction's level
                // stays in force.
                nestedTransactions++;
                return;
            }

            // The connection must be open before a transaction can begin on it.
            EnsureOpen();
            transaction = connection.BeginTransaction(isolationLevel);
        }

        public void Commit()
        {
            if (transaction == null)
            {
                throw new InvalidOperationException("No transaction is open on this controller.");
            }

            // A nested Commit only closes its own level; the work is committed when the outermost
            // Commit runs.
            if (nestedTransactions > 0)
            {
                nestedTransactions--;
                return;
            }

            transaction.Commit();
            transaction.Dispose();
            transaction = null;
        }

        /// <summary>
        /// Does nothing when no transaction is open. Otherwise the whole transaction is undone at
        /// any nesting depth and the counter resets, so a later Commit from an outer caller throws
        /// because no transaction is open.
        /// </summary>
        public void Rollback()
        {
            if (transaction == null)
            {
                return;
            }

            transaction.Rollback();
            transaction.Dispose();
            transaction = null;
            nestedTransactions = 0;
        }

        public IDbDataParameter CreateParameter(string name, object value)
        {
            // The name gets an @ prefix and the value goes through ToDbValue; the provider infers
            // the type from the value.
            var parameter = NewParameter(name);
            parameter.Value = ToDbValue(value);
            return parameter;
        }

        /// <summary>
        /// Like the two-argument overload, but with an explicit DbType instead of one inferred from
        /// the value.
        /// </summary>
        public IDbDataParameter CreateParameter(string name, object value, DbType dbType)
        {
            var parameter = NewParameter(name);
            parameter.DbType = dbType;
            parameter.Value = ToDbValue(value);
            return parameter;
        }

        public IDbDataParameter CreateBlobParameter(string name, object value)
        {
            var parameter = NewParameter(name);
            // A byte array gets a binary type and anything else a text type, so a null value
            // becomes a text parameter holding DBNull.
            SetBlobType(parameter, value is byte[]);
            parameter.Value = ToDbValue(value);
            return parameter;
        }

        public IEnumerable<IDbDataParameter> CreateParameters<T>(string name, IEnumerable<T> values)
        {
            var list = new List<IDbDataParameter>();
            var index = 0;
            // Names are the given name plus a running index, so "id" with three values gives @id0,
            // @id1 and @id2; a null sequence gives an empty list.
            foreach (var value in values ?? Enumerable.Empty<T>())
            {
                list.Add(CreateParameter(name + index, value));
                index++;
            }

            return list;
        }

        public IDbCommand CreateCommand(string query, params IDbDataParameter[] parameters)
        {
            return BuildCommand(query, parameters);
        }

        public IDbCommand CreateCommand()
        {
            return BuildCommand(string.Empty, null);
        }

        /// <summary>
        /// Returns the row count the provider reports for the statement.
        /// </summary>
        public int ExecuteNonQuery(string query, params IDbDataParameter[] parameters)
        {
            using (var command = BuildCommand(query, parameters))
            {
                try
                {
                    return command.ExecuteNonQuery();
                }
                finally
                {
                    // Releases the parameters so the caller can run them again in another command.
                    command.Parameters.Clear();
                }
            }
        }

        public int ExecuteNonQuery(string query, IEnumerable<IDbDataParameter> parameters)
        {
            // A null sequence stays null, which BuildCommand treats as having no parameters.
            return ExecuteNonQuery(query, parameters?.ToArray());
        }

        /// <summary>
        /// Returns the first column of the first row as the provider gives it, passing null or
        /// DBNull through unchanged.
        /// </summary>
        public object ExecuteScalar(string query, params IDbDataParameter[] parameters)
        {
            using (var command = BuildCommand(query, parameters))
            {
                try
                {
                    return command.ExecuteScalar();
                }
                finally
                {
                    command.Parameters.Clear();
                }
            }
        }

        public object ExecuteScalar(string query, IEnumerable<IDbDataParameter> parameters)
        {
            return ExecuteScalar(query, parameters?.ToArray());
        }

        public T Select<T>(string query, Func<IDataReader, T> read)
        {
            return Select(query, (IDbDataParameter[])null, read);
        }

        /// <summary>
        /// The reader is open only while read runs and is closed as soon as it returns, so read
        /// must copy out everything it needs instead of returning something that reads later.
        /// </summary>
        public T Select<T>(string query, IDbDataParameter[] parameters, Func<IDataReader, T> read)
        {
            using (var command = BuildCommand(query, parameters))
            {
                try
                {
                    using (var reader = command.ExecuteReader())
                    {
                        return read(reader);
                    }
                }
                finally
                {
                    command.Parameters.Clear();
                }
            }
        }

        public T Select<T>(string query, IEnumerable<IDbDataParameter> parameters, Func<IDataReader, T> read)
        {
            return Select(query, parameters?.ToArray(), read);
        }

        public List<T> SelectMultiple<T>(string query, Func<IDataReader, T> readRow)
        {
            return SelectMultiple(query, (IDbDataParameter[])null, readRow);
        }

        /// <summary>
        /// readRow is called once per row after Read has moved to that row, so it must not call
        /// Read itself; no rows gives an empty list.
        /// </summary>
        public List<T> SelectMultiple<T>(string query, IDbDataParameter[] parameters, Func<IDataReader, T> readRow)
        {
            return Select(query, parameters, reader =>
            {
                var rows = new List<T>();
                while (reader.Read())
                {
                    rows.Add(readRow(reader));
                }

                return rows;
            });
        }

        public List<T> SelectMultiple<T>(string query, IEnumerable<IDbDataParameter> parameters, Func<IDataReader, T> readRow)
        {
            return SelectMultiple(query, parameters?.ToArray(), readRow);
        }

        /// <summary>
        /// A second call returns at once. After the first call, every method that needs the
        /// connection throws ObjectDisposedException through EnsureOpen.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            disposed = true;
            try
            {
                // Work that was not committed is undone, never kept.
                transaction?.Rollback();
            }
            catch (Exception)
            {
                // The connection may already be broken; closing it below ends the transaction.
            }
            finally
            {
                transaction?.Dispose();
                transaction = null;
                connection.Dispose();
            }
        }

        /// <summary>
        /// Creates an empty provider parameter with the name the provider expects.
        /// </summary>
        protected virtual DbParameter NewParameter(string name)
        {
            // The parameter comes from a new command on this connection, so it has the provider's
            // own parameter type, which dialect overrides such as Firebird's cast to.
            var parameter = connection.CreateCommand().CreateParameter();
            parameter.ParameterName = NormalizeName(name);
            return parameter;
        }

        /// <summary>
        /// Sets the provider type for a BLOB parameter.
        /// </summary>
        protected virtual void SetBlobType(DbParameter parameter, bool binary)
        {
            // Used for providers without a BLOB type of their own: binary data becomes Binary and
            // anything else String.
            parameter.DbType = binary ? DbType.Binary : DbType.String;
        }

        protected static string NormalizeName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("A parameter needs a name.", nameof(name));
            }

            // For example, "jobType" becomes "@jobType" and "@jobType" stays as it is; a null or
            // empty name throws.
            return name.StartsWith("@") ? name : "@" + name;
        }

        /// <summary>
        /// Converts a CLR value into the value stored in a parameter.
        /// </summary>
        protected virtual object ToDbValue(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }

            // An enum becomes its underlying integral value, so an int-based member with value 2
            // is stored as the int 2; all other values, DBNull included, pass through unchanged.
            if (value is Enum)
            {
                return Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
            }

            return value;
        }

        private DbCommand BuildCommand(string query, IDbDataParameter[] parameters)
        {
            EnsureOpen();
            var command = connection.CreateCommand();
            command.CommandText = query;
            // Null when no transaction is open, which leaves the command outside any transaction.
            command.Transaction = transaction;
            if (CustomTimeout.HasValue)
            {
                command.CommandTimeout = CustomTimeout.Value;
            }

            if (parameters != null)
            {
                // Null entries in the array are skipped instead of being added.
                foreach (var parameter in parameters.Where(p => p != null))
                {
                    command.Parameters.Add(parameter);
                }
            }

            return command;
        }

        private void EnsureOpen()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }

            // Opens on first use; the connection then stays open until Dispose.
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
        }
    }
}
