/*
 * Turns device ids into a quoted, comma-separated list for SQL IN clauses.
 */
namespace VELRITIX.DataAccess.Data.Dashboard.Assets
{
    using System.Collections.Generic;
    using System.Linq;

    internal static class QueryHelper
    {
        /// <summary>
        /// Embedded quotes are doubled, so the ids a and b'c give 'a','b''c'.
        /// </summary>
        internal static string GetDeviceIdsSqlFormat(IEnumerable<string> deviceIds) => string.Join(",", deviceIds.Select(id => "'" + id?.Replace("'", "''") + "'"));
    }
}
