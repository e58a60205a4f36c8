/*
 * Holds the SQL text AuditLogDataAccess runs against the audit table, using double-quoted
 * identifiers and @ parameters whose names match those the data access class creates.
 */
namespace OBROVIK.DataAccess.Data.AuditLog.Query
{
    /// <summary>
    /// Statements on the "AuditLog" table; the same for Firebird and MS SQL Server.
    /// </summary>
    internal static class AuditLogQueries
    {
        /// <summary>
        /// Ends with a space so that a WHERE clause can be appended directly.
        /// </summary>
        private const string SelectColumns =
            @"SELECT ""timestamp"", ""event_type"", ""outcome"", ""user_name"", ""description"" FROM ""AuditLog"" ";

        internal const string SelectBefore =
            SelectColumns + @"WHERE ""timestamp"" < @beforeDate ORDER BY ""timestamp""";

        internal const string SelectBetween =
            SelectColumns + @"WHERE ""timestamp"" >= @startTime AND ""timestamp"" < @endTime ORDER BY ""timestamp""";

        internal const string Insert =
            @"INSERT INTO ""AuditLog"" (""timestamp"", ""event_type"", ""outcome"", ""user_name"", ""description"") " +
            @"VALUES (@timestamp, @eventType, @outcome, @userName, @description)";

        /// <summary>
        /// Uses the same strict comparison as SelectBefore, so it removes exactly the rows that
        /// query returns for the same date.
        /// </summary>
        internal const string DeleteBefore =
            @"DELETE FROM ""AuditLog"" WHERE ""timestamp"" < @beforeDate";
    }
}
