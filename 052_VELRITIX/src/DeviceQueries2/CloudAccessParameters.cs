/*
 * Builds the named database parameters for the cloud access statements, always through the
 * supplied controller so the parameter objects suit that connection's provider. The device-id set
 * serves select and delete; the full set serves insert, with names matching its @ placeholders.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VELRITIX.Utility.DomainModel.CloudAccess;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;

namespace DeviceQueries2;
internal class CloudAccessParameters : BaseDbParamsHelper
    {
        #region Internal Methods

        internal static IDbDataParameter[] CreateDeviceIdParameters (IDbController dbController, string deviceId)
        {
            return
                new[]
                {
                    dbController.CreateParameter ("deviceId", deviceId)
                };
        }

        /// <summary>
        /// cloudAccess must not be null, since its properties are read directly. Each name here
        /// must equal a placeholder of the insert text, because binding is by name, not by
        /// position.
        /// </summary>
        internal static IDbDataParameter[] CreateCloudAccessParameters (IDbController dbController, string deviceId, CloudAccessItem cloudAccess)
        {
            var parameters =
                new List<IDbDataParameter>
                {
                    dbController.CreateParameter ("deviceId", deviceId),
                    dbController.CreateParameter ("cloudId", cloudAccess.CloudId),
                    dbController.CreateParameter ("name", cloudAccess.CloudName),
                    dbController.CreateParameter ("portNumber", cloudAccess.CloudPortNumber),
                    dbController.CreateParameter ("hostName", cloudAccess.CloudHostName),
                    dbController.CreateParameter ("subName", cloudAccess.CloudSubName)
                };

            return parameters.ToArray ();
        }

        #endregion Internal Methods
}
