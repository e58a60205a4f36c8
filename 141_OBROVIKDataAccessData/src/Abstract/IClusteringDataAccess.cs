using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Clustering;

namespace OBROVIK.DataAccess.Data.Abstract
{
    /// <summary>
    /// Registry of the server instances of a cluster.
    /// </summary>
    public interface IClusteringDataAccess
    {
        IEnumerable<InstanceInfo> GetInstanceList();

        IEnumerable<InstanceInfo> GetInstanceInfo(IEnumerable<string> instanceIds);

        /// <summary>
        /// Halts the instances; with <paramref name="removeFromCluster"/> they are also removed
        /// from the registry.
        /// </summary>
        bool HaltInstance(IEnumerable<string> instanceIds, bool removeFromCluster);
    }
}
