/*
 * Produces SQL Server statement text for the device queries: most methods return the shared
 * Firebird provider's text unchanged, and the rest either write new text or convert the Firebird
 * text. The paging methods wrap a filtered device selection in a derived table aliased "d" and
 * hand the ordering to Page, which appends OFFSET/FETCH. ToTop and ToUpdateThenInsert rewrite
 * Firebird statements as text, so they only work when that text has the exact shape their patterns
 * expect. The only shared state is the static provider instance and the compiled pattern, and the
 * methods can be called in any order.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using DeviceQueries2;
using OBROVIK.DataAccess.DbController.Abstract;

namespace DeviceQueries3
{
    /// <summary>
    /// SQL Server statements that the Firebird provider words in a form both servers run (quoted
    /// identifiers, named parameters) are taken from it as they are; the rest is written here in
    /// SQL Server form: paging by OFFSET/FETCH, TOP for FIRST, an UPDATE then INSERT for Firebird's
    /// UPDATE OR INSERT ... MATCHING, and a plain batch for an EXECUTE BLOCK.
    /// </summary>
    internal sealed partial class MsSqlDeviceQueryProvider : QueryProvider2, IMsSqlQueryProviderType
    {
        /// <summary>
        /// One instance serves every delegating method below. Any statement that SQL Server cannot
        /// run as written must be routed through a converter or written in full here instead.
        /// </summary>
        private static readonly FirebirdDeviceQueries Shared = new FirebirdDeviceQueries();

        /// <summary>
        /// The table must be a single double-quoted word. Each list is matched up to its first
        /// closing parenthesis, so no column, value or key may contain one. The optional trailing
        /// semicolon is consumed with the match.
        /// </summary>
        private static readonly Regex Upsert = new Regex(
            @"UPDATE\s+OR\s+INSERT\s+INTO\s+(?<table>""\w+"")\s*\((?<columns>[^)]*)\)\s*VALUES\s*\((?<values>[^)]*)\)\s*MATCHING\s*\((?<keys>[^)]*)\)\s*;?",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// The rows of page <paramref name="pageIndex"/> (from 1); the caller passes the ORDER BY
        /// as <paramref name="conditionalQuery"/> and the WHERE as <paramref name="sortQuery"/>.
        /// </summary>
        internal override string BuildPagedDeviceBaseQuery(string selectColumns, string conditionalQuery, string sortQuery, int pageIndex, int pageItems)
        {
            // Null or empty gives no extra columns. Otherwise a comma is appended so device_id can
            // follow, e.g. "\"d\".\"name\"" becomes "\"d\".\"name\", \"d\".\"device_id\"".
            string additionalColumnsString = (selectColumns?.Length > 0) ? (selectColumns + ",") : string.Empty;
            // The ordering is applied to the outer query through Page, because SQL Server rejects
            // an ORDER BY inside a derived table that has no TOP or OFFSET. The outer alias "d"
            // keeps "d"."device_id" valid for the default ordering.
            return $"SELECT * FROM ( " +
                   $"   SELECT {additionalColumnsString} \"d\".\"device_id\" " +
                   "   FROM \"DeviceBaseInfo\" AS \"d\" " +
                   "      LEFT JOIN \"DeviceDeletedInfo\" \"dni\" on \"d\".\"device_id\" = \"dni\".\"device_id\" " +
                   $"{sortQuery}) \"d\" " + Page(conditionalQuery, pageIndex, pageItems);
        }

        /// <summary>
        /// Same shape as BuildPagedDeviceBaseQuery, but the text of DeviceDetailsSql replaces the
        /// base-info join. The argument roles are the same: conditionalQuery goes to Page as the
        /// ordering, and sortQuery goes inside the derived table.
        /// </summary>
        internal override string BuildPagedDeviceQuery(string selectColumns, string conditionalQuery, string sortQuery, int pageIndex, int pageItems)
        {
            string additionalColumnsString = (selectColumns?.Length > 0) ? (selectColumns + ",") : string.Empty;
            return $"SELECT * FROM ( " +
                   $"   SELECT {additionalColumnsString} \"d\".\"device_id\" " +
                   $"   {DeviceDetailsSql()} " +
                   $"   {sortQuery}) \"d\" " + Page(conditionalQuery, pageIndex, pageItems);
        }

        /// <summary>
        /// Every device, those of the view first (SQL Server also sorts NULL view ids last in
        /// descending order).
        /// </summary>
        internal override string BuildViewDevicesPagedQuery(int? viewId, string sortQuery, int pageIndex, int pageItems)
        {
            // Here sortQuery supplies extra select columns, not an ordering. Unlike selectColumns
            // above, it is read without a null check, so it must not be null.
            string additionalColumnsString = (sortQuery.Length > 0) ? (sortQuery + ",") : string.Empty;
            // The CTE keeps only this view's rows, so after the LEFT JOIN every other device has a
            // NULL view_id. The fixed DESC ordering then puts the view's devices first; for
            // example, page 2 of 25 items is OFFSET 25.
            return "WITH \"temp_list\" AS ( " +
                   "     SELECT * " +
                   "     FROM \"ViewDevices\" " +
                   $"     WHERE \"view_id\"={viewId}) " +
                   "SELECT * FROM ( " +
                   $"   SELECT {additionalColumnsString} \"d\".\"device_id\", \"vd\".\"view_id\" " +
                   $"   {DeviceDetailsSql()} " +
                   "   LEFT JOIN \"temp_list\" AS \"vd\" ON \"d\".\"device_id\" = \"vd\".\"device_id\" ) \"d\" " +
                   Page("ORDER BY \"d\".\"view_id\" DESC", pageIndex, pageItems);
        }

        internal override string ClearConnectionStatusSql() => Shared.ClearConnectionStatusSql();

        internal override string CountDevicesByIds() => Shared.CountDevicesByIds();

        internal override string FormatQuery(string bm) => Shared.FormatQuery(bm);

        internal override string GetAlertCountSinceLastPosting() => Shared.GetAlertCountSinceLastPosting();

        internal override string GetAlertsPostResultTime() => Shared.GetAlertsPostResultTime();

        internal override string GetBaseInfo() => Shared.GetBaseInfo();

        internal override string GetConsumablePostResultTime() => Shared.GetConsumablePostResultTime();

        internal override string GetCounterPostResultTime() => Shared.GetCounterPostResultTime();

        internal override string GetDaVersion() => Shared.GetDaVersion();

        internal override string GetDefaultUnitDelete() => Shared.GetDefaultUnitDelete();

        internal override string GetDefaultUnitInsert() => Shared.GetDefaultUnitInsert();

        internal override string GetDeviceIdByIpAddress() => Shared.GetDeviceIdByIpAddress();

        /// <summary>
        /// The Firebird text must be an UPDATE OR INSERT ... MATCHING statement, or
        /// ToUpdateThenInsert throws on every call.
        /// </summary>
        internal override string GetDeviceNetworkUpsert() => ToUpdateThenInsert(Shared.GetDeviceNetworkUpsert());

        internal override string GetDomainNameUpdate() => Shared.GetDomainNameUpdate();

        internal override string GetEmulationInfoDelete() => Shared.GetEmulationInfoDelete();

        internal override string GetEmulationInfoInsert() => Shared.GetEmulationInfoInsert();

        internal override string GetFunctionalityUpsert() => ToUpdateThenInsert(Shared.GetFunctionalityUpsert());

        /// <summary>
        /// The three address updates of the Firebird block as one batch on the same parameters.
        /// </summary>
        internal override string GetIpAddressUpdateBlock() =>
            @"UPDATE ""DeviceNetworkInterfaces""
                SET ""ip_address"" = @ip_address
                   ,""sortable_ip"" = @sortable_ip
                WHERE ""device_id"" = @device_id AND ""ip_address"" = @current_ip_address;
              UPDATE ""DeviceConnectionParams""
                SET ""ip_address"" = @ip_address
                WHERE ""device_id"" = @device_id AND ""ip_address"" = @current_ip_address;
              UPDATE ""Device""
                SET ""ip_address"" = @ip_address
                WHERE ""device_id"" = @device_id AND ""ip_address"" = @current_ip_address;";

        internal override string GetKslpDeviceInfoUpsert() => ToUpdateThenInsert(Shared.GetKslpDeviceInfoUpsert());

        /// <summary>
        /// The FIRST clauses of this and the next three statements are rewritten as TOP; all other
        /// text is kept as written.
        /// </summary>
        internal override string GetLatestCounterAddedTime() => ToTop(Shared.GetLatestCounterAddedTime());

        internal override string GetLatestCounterValueTime() => ToTop(Shared.GetLatestCounterValueTime());

        internal override string GetLatestTonerAddedTime() => ToTop(Shared.GetLatestTonerAddedTime());

        internal override string GetLatestTonerValueTime() => ToTop(Shared.GetLatestTonerValueTime());

        internal override string GetOfflineLogInsert() => Shared.GetOfflineLogInsert();

        /// <summary>
        /// Deletes the 101st to 110th newest rows by update time, so the newest 100 stay.
        /// </summary>
        internal override string GetOfflineLogTrimDelete() =>
            @"WITH ""ordered"" AS (SELECT ""id"", ROW_NUMBER() OVER (ORDER BY ""update_time"" DESC) AS ""row_number"" FROM ""DeviceOfflineLog"")
              DELETE FROM ""DeviceOfflineLog""
              WHERE ""id"" IN (SELECT ""id"" FROM ""ordered"" WHERE ""row_number"" BETWEEN 101 AND 110)";

        internal override string GetOfflineLogUpdate() => Shared.GetOfflineLogUpdate();

        internal override string GetOfflineLogsWithDetails() => Shared.GetOfflineLogsWithDetails();

        internal override string GetOpenOfflineLogId() => Shared.GetOpenOfflineLogId();

        internal override string GetOptionSerialNumberDelete() => Shared.GetOptionSerialNumberDelete();

        internal override string GetOptionSerialNumberInsert() => Shared.GetOptionSerialNumberInsert();

        internal override string GetPolicyFunctionDelete() => Shared.GetPolicyFunctionDelete();

        internal override string GetPolicyFunctionInsert() => Shared.GetPolicyFunctionInsert();

        internal override string GetRemoteMaintenanceFeatureDelete() => Shared.GetRemoteMaintenanceFeatureDelete();

        internal override string GetRemoteMaintenanceFeatureInsert() => Shared.GetRemoteMaintenanceFeatureInsert();

        internal override string GetSharedFragmentOne() => Shared.GetSharedFragmentOne();

        internal override string GetSharedFragmentTwo() => Shared.GetSharedFragmentTwo();

        internal override string GetSharedFragmentThree() => Shared.GetSharedFragmentThree();

        internal override string GetSharedFragmentFour() => Shared.GetSharedFragmentFour();

        internal override string GetSharedFragmentFive() => Shared.GetSharedFragmentFive();

        internal override string GetUsbDeviceDelete() => Shared.GetUsbDeviceDelete();

        internal override string GetUsbDeviceInsert() => Shared.GetUsbDeviceInsert();

        internal override string GetWiFiClientDelete() => Shared.GetWiFiClientDelete();

        internal override string GetWiFiClientInsert() => Shared.GetWiFiClientInsert();

        internal override string InsertUnmergedAlertSql() => Shared.InsertUnmergedAlertSql();

        internal override string SelectAlertHistorySql() => Shared.SelectAlertHistorySql();

        /// <summary>
        /// Returns one row when Device has any row and no rows when it is empty. The TOP form is
        /// written here directly rather than converted.
        /// </summary>
        internal override string SelectDeviceExistsSql() => @"SELECT TOP 1 1
              FROM ""Device""";

        internal override string SelectDiscoveredOnSql() => Shared.SelectDiscoveredOnSql();

        internal override string SelectOperationsSql() => Shared.SelectOperationsSql();

        internal override string SetDaVersion() => Shared.SetDaVersion();

        internal override string SetPasswordBySerialNumber() => Shared.SetPasswordBySerialNumber();

        /// <summary>
        /// ORDER BY (the device id when none is given) with the OFFSET/FETCH of the page.
        /// </summary>
        private static string Page(string orderBy, int pageIndex, int pageItems)
        {
            // SQL Server allows OFFSET/FETCH only after an ORDER BY, so a null or blank ordering
            // falls back to the device id.
            var order = string.IsNullOrWhiteSpace(orderBy) ? "ORDER BY \"d\".\"device_id\"" : orderBy;
            // pageIndex counts from 1. For example, pageIndex 3 with 20 items gives OFFSET 40 ROWS
            // FETCH NEXT 20 ROWS ONLY. An index of 0 or less gives a negative OFFSET, which SQL
            // Server rejects.
            return $"{order} OFFSET {(pageIndex - 1) * pageItems} ROWS FETCH NEXT {pageItems} ROWS ONLY";
        }

        private static string ToTop(string firebirdSql)
        {
            // Only the parenthesised digit form is replaced, e.g. "SELECT FIRST(1)" becomes
            // "SELECT TOP (1)". Every occurrence is replaced, including those in subqueries, while
            // "SELECT FIRST 1" without parentheses is left as it is.
            return Regex.Replace(firebirdSql, @"SELECT\s+FIRST\s*\((\d+)\)", "SELECT TOP ($1)", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Firebird's UPDATE OR INSERT INTO t (columns) VALUES (values) MATCHING (keys) as an
        /// UPDATE of the non-key columns on the keys and an INSERT when no row was updated.
        /// </summary>
        private static string ToUpdateThenInsert(string firebirdSql)
        {
            // Only the first match is used, and the result is rebuilt from its groups, so any text
            // before or after the statement is not carried over.
            var match = Upsert.Match(firebirdSql);
            if (!match.Success)
            {
                throw new InvalidOperationException("The statement is not an UPDATE OR INSERT ... MATCHING statement.");
            }

            var table = match.Groups["table"].Value;
            // Entries are split at every comma, so no single column or value may contain one.
            var columns = Split(match.Groups["columns"].Value);
            var values = Split(match.Groups["values"].Value);
            var keys = Split(match.Groups["keys"].Value);
            // Zip stops at the shorter list, so a mismatch would otherwise silently drop columns
            // or values.
            if (columns.Length != values.Length)
            {
                throw new InvalidOperationException($"The upsert of {table} has {columns.Length} columns but {values.Length} values.");
            }

            // Trace: ("id", "name") VALUES (@id, @name) MATCHING ("id") gives UPDATE "T" SET
            // "name" = @name WHERE "id" = @id, followed by the INSERT of both columns.
            var pairs = columns.Zip(values, (column, value) => new { column, value }).ToList();
            // Keys are compared to column names as exact, case-sensitive strings, quotes included,
            // so they must be spelled as in the column list.
            var set = string.Join(", ", pairs.Where(p => !keys.Contains(p.column)).Select(p => $"{p.column} = {p.value}"));
            // Each key's value is the one paired with the same column. First throws
            // InvalidOperationException when a key is not among the columns.
            var where = string.Join(" AND ", keys.Select(k => $"{k} = {pairs.First(p => p.column == k).value}"));
            // @@ROWCOUNT is read by the very next statement, so it still holds the UPDATE's count:
            // the INSERT runs only when no row matched the keys.
            return $"UPDATE {table} SET {set} WHERE {where}; " +
                   $"IF @@ROWCOUNT = 0 INSERT INTO {table} ({string.Join(", ", columns)}) VALUES ({string.Join(", ", values)});";
        }

        private static string[] Split(string list)
        {
            // Surrounding whitespace is trimmed and empty entries are dropped, so a trailing comma
            // such as "a, b," yields just a and b.
            return list.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
        }
    }
}
