/*
 * Builds the parameter arrays that go with the CloudAccessSettings SQL. One array holds just the
 * device id, for statements keyed only on @deviceId. The other holds a full cloud access row for
 * the insert. Each parameter is created through the supplied IDbController, under names that match
 * the insert placeholders.
 */
namespace VELRITIX.DataAccess.Data.CloudAccess.Helpers
{
    using OBROVIK.DataAccess.DbController.Common;
    using OBROVIK.DataAccess.DbController.Controller;
    using System.Collections.Generic;
    using System.Data;
    using Utility.DomainModel.CloudAccess;

    internal class CloudAccessDbParamsHelper : BaseDbParamsHelper
    {
        internal static IDbDataParameter[] DeviceParam(IDbController dbController, string deviceId) => new[] { dbController.CreateParameter("deviceId", deviceId) };

        internal static IDbDataParameter[] AddCloudAccessParams(IDbController dbController, string deviceId, CloudAccessItem cloudAccessEntries)
        {
            // The device id goes in first; the remaining five values come from the item's
            // properties, one parameter per insert placeholder.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>() { dbController.CreateParameter("deviceId", deviceId) };

            var param = cloudAccessEntries;

            parameters.Add(dbController.CreateParameter("cloudId", param.CloudId));
            parameters.Add(dbController.CreateParameter("name", param.CloudName));
            parameters.Add(dbController.CreateParameter("portNumber", param.CloudPortNumber));
            parameters.Add(dbController.CreateParameter("hostName", param.CloudHostName));
            parameters.Add(dbController.CreateParameter("subName", param.CloudSubName));

            return parameters.ToArray();
        }
    }
}
