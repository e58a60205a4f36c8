/*
 * Builds the named parameter arrays a database controller needs for device registration queries,
 * keyed by device id and optionally a device status.
 */
using System.Data;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.DataAccess.Data.DeviceRegistration.Helper
{
    public class DBParamDeviceRegistrationHelper : BaseDbParamsHelper
    {
        internal static IDbDataParameter[] BuildDeviceIdParams(IDbController dbController, string deviceId)
        {
            return new[]
            {
                dbController.CreateParameter("deviceId", deviceId)
            };
        }

        /// <summary>
        /// The status goes into CreateParameter as the DeviceStatus enum itself; this helper does
        /// no conversion of its own.
        /// </summary>
        internal static IDbDataParameter[] BuildDeviceIdAndStatusParams(IDbController dbController,string deviceId, DeviceStatus status)
        {
            return new[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("status", status)
            };
        }
    }
}
