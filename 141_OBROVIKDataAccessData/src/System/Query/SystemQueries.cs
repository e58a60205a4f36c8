/*
 * Two scalar queries that return the database engine's version text, one for Firebird and one for
 * MS SQL Server.
 */
namespace OBROVIK.DataAccess.Data.System.Query
{
    /// <summary>
    /// Statements of <see cref="SystemDataAccess"/>.
    /// </summary>
    internal static class SystemQueries
    {
        internal const string FirebirdEngineVersion =
            @"SELECT rdb$get_context('SYSTEM', 'ENGINE_VERSION') FROM rdb$database";

        internal const string MsSqlEngineVersion =
            @"SELECT @@VERSION";
    }
}
