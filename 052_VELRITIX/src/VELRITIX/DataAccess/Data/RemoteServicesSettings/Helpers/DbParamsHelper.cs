/*
 * Builds the parameter arrays for the remote services settings statements, keyed by a device id
 * passed as a string.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VELRITIX.DataAccess.Data;
using OBROVIK.DataAccess.DbController.Controller;

namespace VELRITIX.DataAccess.Data.RemoteServicesSettings.Helpers
{
    internal static class DbParamsHelper
    {
      internal static IDbDataParameter[] CreateDeviceIdDbParams(IDbController dbController, string deviceId)
      {
        IList<IDbDataParameter> parameters = new List<IDbDataParameter>
        {
          dbController.CreateParameter("device_id", deviceId)
        };

        return parameters.ToArray();
      }

      internal static IDbDataParameter[] CreateInsertOrUpdateDeviceRemoteServicesSettingsDbParams
      (IDbController dbController, string deviceId, string json)
      {
        // The settings arrive already serialized as a JSON string and are passed unchanged. The
        // names device_id and settings match the placeholders in both query providers.
        IList<IDbDataParameter> parameters = new List<IDbDataParameter>
        {
          dbController.CreateParameter("device_id", deviceId),
          dbController.CreateParameter("settings", json)
        };

        return parameters.ToArray();
      }
    }
}
