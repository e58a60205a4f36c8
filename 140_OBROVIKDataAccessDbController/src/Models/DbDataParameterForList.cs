/*
 * Immutable pairing of query text and its parameters; a null array becomes an empty one, so
 * ParametersArray is never null.
 */
using System.Data;

namespace OBROVIK.DataAccess.DbController.Models
{
    /// <summary>
    /// Default <see cref="IDbDataParameterForList"/>.
    /// </summary>
    public class DbDataParameterForList : IDbDataParameterForList
    {
        public DbDataParameterForList(string query, IDbDataParameter[] parametersArray)
        {
            Query = query;
            ParametersArray = parametersArray ?? new IDbDataParameter[0];
        }

        public string Query { get; }

        public IDbDataParameter[] ParametersArray { get; }
    }
}
