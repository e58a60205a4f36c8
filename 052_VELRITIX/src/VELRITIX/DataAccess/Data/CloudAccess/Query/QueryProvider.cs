using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.CloudAccess.Query;

/// <summary>
///     Base class providing the SQL scripts for cloud access settings per database type
/// </summary>
public abstract class QueryProvider : IQueryProviderType
{
    /// <summary>
    ///     SQL script for Select CloudAccess
    /// </summary>
    public abstract string SelectCloudAccess { get; }

    /// <summary>
    ///     SQL script for Delete CloudAccess
    /// </summary>
    public abstract string DeleteCloudAccess { get; }


   /// <summary>
   ///     SQL Script for Insert CloudAccess
   /// </summary>
    public abstract string InsertCloudAccess { get; }

    /// <summary>
    ///     SQL Script for Update CloudAccess
    /// </summary>
    public abstract string UpdateCloudAccess { get; }
}
