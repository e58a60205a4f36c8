/*
 * Counts downloads in MsteInfo. The UPDATE has no WHERE clause, so it increments download_count on
 * every row. The SELECT returns that column from every row.
 */
namespace VELRITIX.DataAccess.Data.Mste.Query
{
    /// <summary>
    /// Class with common queries.
    /// </summary>
    internal class CommonQueries
    {
        #region Device Manager 1.0

        internal const string IncreaseCount =
            @"UPDATE ""MsteInfo"" SET ""download_count"" = ""download_count"" + 1";

        internal const string SelectCount =
            @"SELECT ""download_count"" FROM ""MsteInfo""";
        #endregion
    }
}
