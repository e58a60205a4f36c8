namespace OBROVIK.DataAccess.Data.System.Query
{
    /// <summary>
    /// Statements on the "Configuration" key/value table; they are the same for Firebird and
    /// MS SQL Server.
    /// </summary>
    internal static class ConfigurationQueries
    {
        internal const string SelectValue =
            @"SELECT ""value"" FROM ""Configuration"" WHERE ""key"" = @key";

        internal const string UpdateValue =
            @"UPDATE ""Configuration"" SET ""value"" = @value WHERE ""key"" = @key";

        internal const string InsertValue =
            @"INSERT INTO ""Configuration"" (""key"", ""value"") VALUES (@key, @value)";
    }
}
