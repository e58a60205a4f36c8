/*
 * Reads and changes cluster instance rows, with each method opening its own controller through
 * DatabaseFactory and disposing it before returning. Queries over a set of ids go through
 * BaseDbParamsHelper.CreateListParams, whose result supplies both the query text and its
 * parameters. ReadInstance maps each row to an InstanceInfo.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Clustering.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.Clustering;

namespace OBROVIK.DataAccess.Data.Clustering
{
    /// <summary>
    /// The instances of the cluster as stored in "ClusterInstances".
    /// </summary>
    public class ClusteringDataAccess : BaseDataAccess, IClusteringDataAccess
    {
        /// <summary>
        /// The instances that are not halted.
        /// </summary>
        public IEnumerable<InstanceInfo> GetInstanceList()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // SelectMultiple returns a filled list, so the rows stay usable after the
                // controller is disposed.
                return controller.SelectMultiple(ClusteringQueries.SelectActive, ReadInstance);
            }
        }

        public IEnumerable<InstanceInfo> GetInstanceInfo(IEnumerable<string> instanceIds)
        {
            // A null id sequence is treated as an empty one; the ids are cast to object for the
            // helper.
            var ids = instanceIds?.Cast<object>().ToArray() ?? new object[0];
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var list = BaseDbParamsHelper.CreateListParams(controller, ids, "instanceIds", ClusteringQueries.SelectByIds);
                return controller.SelectMultiple(list.Query, list.ParametersArray, ReadInstance);
            }
        }

        /// <summary>
        /// Removes the instances from the cluster, or only marks them halted; true when any row
        /// changed.
        /// </summary>
        public bool HaltInstance(IEnumerable<string> instanceIds, bool removeFromCluster)
        {
            var ids = instanceIds?.Cast<object>().ToArray() ?? new object[0];
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // removeFromCluster picks the Delete statement, and otherwise the MarkHalted
                // update; both run over the same id parameters.
                var list = BaseDbParamsHelper.CreateListParams(controller, ids, "instanceIds", removeFromCluster ? ClusteringQueries.Delete : ClusteringQueries.MarkHalted);
                // True when the statement affected at least one row, so ids that match nothing
                // give false.
                return controller.ExecuteNonQuery(list.Query, list.ParametersArray) > 0;
            }
        }

        private static InstanceInfo ReadInstance(IDataReader reader)
        {
            // Missing or NULL ports read as 0, and the other NULL columns read as null.
            return new InstanceInfo
            {
                InstanceId = reader.GetStringNullable("instance_id"),
                Protocol = reader.GetStringNullable("protocol"),
                IpAddress = reader.GetStringNullable("ip_address"),
                MasterPort = reader.GetIntNullable("master_port") ?? 0,
                ReplicaPort = reader.GetIntNullable("replica_port") ?? 0,
            };
        }
    }
}
