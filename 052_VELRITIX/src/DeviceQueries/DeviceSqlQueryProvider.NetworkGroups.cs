/*
 * Supplies the SQL text for a device's network groups and authentication setting. Most statements
 * come from DeviceSql3, and only the delete-all statement is written out here. The methods only
 * build strings: callers run them and bind parameters such as @deviceId.
 */
using System.Collections.Generic;
using System.Data.Common;
using OBROVIK.DataAccess.DbController.Abstract;
using DeviceQueries2;

namespace DeviceQueries
	{
    internal sealed partial class DeviceSqlQueryProvider : QueryProviderBase, IMsSqlQueryProviderType
        {
        internal override string SelectNetworkGroupsSql()
            {
            return DeviceSql3.SelectNetworkGroups;
            }

        internal override string UpsertNetworkGroupSql()
            {
            return DeviceSql3.UpsertNetworkGroup;
            }

        internal override string DeleteAllNetworkGroupsSql()
            {
            // Deletes every network-group row of the one device bound to @deviceId, whatever its
            // id.
            return @"DELETE FROM [DeviceNetworkGroup]
            WHERE [device_id] = @deviceId";
            }

        internal override string DeleteNetworkGroupsByIdsSql(IEnumerable<uint> ids)
            {
            // The id list is handed on to DeviceSql3, which builds the statement text from it.
            return DeviceSql3.DeleteNetworkGroupsIn(ids);
            }

        internal override string DeleteNetworkGroupsExceptSql(IEnumerable<uint> ids)
            {
            return DeviceSql3.DeleteNetworkGroupsNotIn(ids);
            }

        internal override string UpsertAuthenticationSettingSql()
            {
            return DeviceSql3.UpsertAuthenticationSetting;
            }
        }
    }
