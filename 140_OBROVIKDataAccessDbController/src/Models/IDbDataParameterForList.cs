using System.Data;

namespace OBROVIK.DataAccess.DbController.Models
{
    /// <summary>
    /// A query whose list placeholder has been expanded into one parameter per value, together
    /// with the parameters to run it with.
    /// </summary>
    public interface IDbDataParameterForList
    {
        string Query { get; }

        IDbDataParameter[] ParametersArray { get; }
    }
}
