using NetGW.Utility.DomainModel.ReservedTasks;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace NetGW.Service.Gateway.DORDALIXSync.Jobs.ReservedJobs.Helpers
{
    /// <summary>
    /// Two reserved tasks are equal when they have the same id and the same content, compared
    /// as their serialized form.
    /// </summary>
    public class ReservedTaskEqualityComparer : IEqualityComparer<ReservedTask>
    {
        public bool Equals(ReservedTask x, ReservedTask y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x is null || y is null)
            {
                return false;
            }

            return string.Equals(x.Id, y.Id, StringComparison.Ordinal)
                && string.Equals(JsonConvert.SerializeObject(x), JsonConvert.SerializeObject(y), StringComparison.Ordinal);
        }

        public int GetHashCode(ReservedTask obj)
        {
            return obj?.Id?.GetHashCode() ?? 0;
        }
    }
}
