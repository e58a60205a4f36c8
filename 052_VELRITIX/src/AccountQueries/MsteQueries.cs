/*
 * Holds SQL that reads download_count from MsteInfo and adds one to it in every row.
 */
namespace AccountQueries
{
    internal class MsteQueries
    {
        internal const string IncreaseCountQuery = @"UPDATE ""MsteInfo"" SET ""download_count"" = ""download_count"" + 1";
        internal const string SelectDownloadCountQuery = @"SELECT ""download_count"" FROM ""MsteInfo""";

    }
}
