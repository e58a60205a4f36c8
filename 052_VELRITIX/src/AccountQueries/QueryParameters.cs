/*
 * Builds the parameter arrays for the device settings queries, naming each parameter to match the
 * @device_id and @settings placeholders in the SQL.
 */
using System.Data;
using OBROVIK.DataAccess.DbController.Controller;

namespace AccountQueries {
  internal static class QueryParameters {
    internal static IDbDataParameter[] CreateDeviceIdParameters(IDbController controller, string deviceId) {
      return new[] {
        controller.CreateParameter("device_id", deviceId)
      };
    }

    /// <summary>
    /// Used by the save statement, which needs both the key and the JSON text.
    /// </summary>
    internal static IDbDataParameter[] CreateSettingsParameters(IDbController controller, string deviceId, string jsonSettings) {
      return new[] {
        controller.CreateParameter("device_id", deviceId),
        controller.CreateParameter("settings", jsonSettings),
      };
    }
  }
}
