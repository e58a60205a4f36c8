/*
 * Turns a sequence of device ids into an array of database parameters, one per id, each created by
 * the given controller.
 */
using OBROVIK.DataAccess.DbController.Controller;
using System.Collections.Generic;
using System.Data;
namespace VELRITIX.DataAccess.Data.Device;

internal static class DeviceDbParamsHelper
{
    public static IDbDataParameter[] CreateDevicesParams(IDbController dbController, IEnumerable<string> deviceIds)
    {
        List<IDbDataParameter> dbParameters = new List<IDbDataParameter>();
        var i = 0;
        foreach (var deviceId in deviceIds)
        {
            // Names run in enumeration order: ids "a","b" become device0="a" and device1="b";
            // duplicates still get their own parameter, and empty input yields an empty array.
            var parameter = dbController.CreateParameter($"device{i}", deviceId);
            dbParameters.Add(parameter);

            i++;
        }

        return dbParameters.ToArray();
    }
}
