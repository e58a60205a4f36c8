/*
 * Builds one database parameter per device string through the given controller, naming each by its
 * position so a query can refer to every value in enumeration order.
 */
using System.Collections;
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.Common.Utility;
using OBROVIK.Utility.DomainModel;

namespace DeviceQueries2
{
    internal static class DbParameterFactory
    {
        public static System.Data.IDbDataParameter[] CreateParameters(
            IDbController controller, IEnumerable<string> devices)
        {
            var @params = new List<System.Data.IDbDataParameter>();
            int idx = 0;
            foreach (var d in devices)
            {
                // Names follow enumeration order, so two devices become device0 and device1; no
                // devices yields an empty array.
                @params.Add(controller.CreateParameter($"device{idx}", d));
                idx++;
            }
            return @params.ToArray();
        }
    }
}
