/*
 * Reads and writes a device's network groups, its network-group settings and its authentication
 * settings, along with domain names and their authentication-server pairs. The SQL text comes from
 * a query provider picked for the configured database. Each public method opens its own controller
 * from Settings and ConnectionString, disposes it when its using block ends, and binds deviceId
 * through AuthParameterBuilder. Saves replace stored data: groups are cleared and then upserted
 * one by one, and authentication domains are deleted before they are reinserted. Domain names and
 * server pairs are stored as rows and rebuilt on read into a list plus an index-keyed dictionary.
 */
using AccountQueries;
using DeviceQueries;
using DeviceQueries2;
using VELRITIX.DataAccess.Data.DeviceUserManagement.Abstract;
using VELRITIX.DataAccess.Data.DeviceUserManagement.Converter;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;
using System.Collections.Generic;
using System.Data;
using QueryProviderBase = DeviceQueries2.QueryProviderBase;

namespace VELRITIX.DataAccess.Data.DeviceUserManagement
{
    public sealed class NetworkGroupDataAccess : BaseDataAccess, INetworkGroupDataAccess
    {
        /// <summary>
        /// Built once in the constructor and shared by every method; it supplies SQL strings only,
        /// while connections come from the per-call controllers.
        /// </summary>
        private readonly QueryProviderBase query;

        public NetworkGroupDataAccess()
            : base()
        {
            // Settings is passed to the factory along with the two provider types named as type
            // arguments, and the result is held as the shared base type.
            query = DatabaseFactory.CreateQueryProvider<QueryProviderBase, DeviceSqlQueryProvider,
                FirebirdDeviceQueryProvider>(Settings);
        }

        /// <summary>
        /// The result is whatever Select returns through NetworkGroupListLoader; the controller is
        /// disposed before the list is returned.
        /// </summary>
        public IEnumerable<NetworkGroup> SelectNetworkGroups(string deviceId)
        {
            IEnumerable<NetworkGroup> result = null;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParam = AuthParameterBuilder.DeviceIdParams(dbController, deviceId);

                result = dbController.Select<IList<NetworkGroup>>(query.SelectNetworkGroupsSql(), dbParam, NetworkGroupListLoader.LoadNetworkGroups);
            }
            return result;
        }

        public void RemoveNetworkGroups(string deviceId, IEnumerable<uint> groupIds)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParam = AuthParameterBuilder.DeviceIdParams(dbController, deviceId);

                // The group ids become part of the SQL text built by the provider, while deviceId
                // is the only bound parameter.
                string sqlQuery = query.DeleteNetworkGroupsByIdsSql(groupIds);
                dbController.ExecuteNonQuery(sqlQuery, dbParam);
            }
        }

        public void RemoveNetworkGroupsAll(string deviceId)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParam = AuthParameterBuilder.DeviceIdParams(dbController, deviceId);

                dbController.ExecuteNonQuery(query.DeleteAllNetworkGroupsSql(), dbParam);
            }
        }

        /// <summary>
        /// Returns true only when every upsert reports exactly one affected row; an empty sequence
        /// clears all groups and returns true.
        /// </summary>
        public bool SaveNetworkGroups(string deviceId, IEnumerable<NetworkGroup> groups)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                bool result = true;
                IDbDataParameter[] dbParam = AuthParameterBuilder.DeviceIdParams(dbController, deviceId);

                // Existing groups are cleared first, so any group missing from the input is gone
                // after the save.
                int resultInt = dbController.ExecuteNonQuery(query.DeleteAllNetworkGroupsSql(), dbParam);
                foreach (NetworkGroup group in groups)
                {
                    // Parameters are rebuilt for each group because each row binds that group's
                    // own values next to deviceId.
                    dbParam = AuthParameterBuilder.NetworkGroupParams(dbController, deviceId, group);
                    resultInt = dbController.ExecuteNonQuery(query.UpsertNetworkGroupSql(), dbParam);
                    // Once a count differs from one, the flag stays false: counts 1, 0, 1 for
                    // three groups give false.
                    result = result && (resultInt == 1);
                }
                return result;
            }
        }

        /// <summary>
        /// Returns null when no settings row is read, and the domain queries run only after a
        /// settings object exists.
        /// </summary>
        public DeviceAuthenticationSettings SelectDeviceAuthenticationSettings(string deviceId)
        {
            DeviceAuthenticationSettings settings = null;
            List<string> domainNamesList = new List<string>();
            List<string> authServers1 = new List<string>();
            List<string> authServers2 = new List<string>();
            Dictionary<string, List<string>> domainNamesListForAuthServerGroups = new Dictionary<string, List<string>>();
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParam = AuthParameterBuilder.DeviceIdParams(dbController, deviceId);

                settings = dbController.Select<DeviceAuthenticationSettings>(query.SelectAuthenticationSettingSql(), dbParam,
                    DeviceAuthenticationSettingsConverter.ReadSingleSettings);
                if (settings != null)
                {
                    // Each domain row adds its name and its two servers at the same index of three
                    // parallel lists.
                    foreach (DeviceAuthenticationDomainProperties properties in dbController.Select<List<DeviceAuthenticationDomainProperties>>(query.SelectAuthenticationDomainsSql(),
                        dbParam, DeviceAuthenticationSettingsConverter.ReadDomainPropertiesList))
                    {
                        domainNamesList.Add(properties.DomainNames);
                        authServers1.Add(properties.AuthServer1);
                        authServers2.Add(properties.AuthServer2);
                    }
                    for (int i = 0; i < domainNamesList.Count; ++i)
                    {
                        // Keys are row positions as strings, so two rows give "0" -> [a1, a2] and
                        // "1" -> [b1, b2].
                        domainNamesListForAuthServerGroups.Add(i.ToString(), new List<string>() { authServers1[i], authServers2[i] });
                    }
                    settings.DomainNames = domainNamesList;
                    settings.DomainNameListAuthServers = domainNamesListForAuthServerGroups;
                }
            }
            return settings;
        }

        /// <summary>
        /// The return value reflects only the settings upsert; the counts from the
        /// group-authorization and domain statements are ignored.
        /// </summary>
        public bool SaveDeviceAuthenticationSettings(string deviceId, DeviceAuthenticationSettings settings)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParam = AuthParameterBuilder.AuthenticationSettingsParams(dbController, deviceId, settings);

                int resultInt = dbController.ExecuteNonQuery(query.UpsertAuthenticationSettingSql(), dbParam);

                // A null GroupAuthorization skips that upsert and leaves any stored
                // group-authorization row unchanged.
                if (settings.GroupAuthorization != null)
                {
                    dbParam = AuthParameterBuilder.GroupAuthorizationParams(dbController, deviceId, settings.GroupAuthorization);
                    dbController.ExecuteNonQuery(query.UpsertNetworkGroupSettingSql(), dbParam);
                }

                dbParam = AuthParameterBuilder.DeviceIdParams(dbController, deviceId);
                // Domains are deleted even when the lists below are null, so saving with null
                // DomainNames clears every stored domain.
                dbController.ExecuteNonQuery(query.DeleteAuthenticationDomainsSql(), dbParam);
                if (settings.DomainNames != null && settings.DomainNameListAuthServers != null)
                {
                    List<string> authServers1 = new List<string>();
                    List<string> authServers2 = new List<string>();
                    // Pairs are taken in the dictionary's enumeration order, not looked up by key.
                    // Each value needs at least two entries, or indexing throws.
                    foreach (KeyValuePair<string, List<string>> pair in settings.DomainNameListAuthServers)
                    {
                        authServers1.Add(pair.Value[0]);
                        authServers2.Add(pair.Value[1]);
                    }
                    // Names are matched to server pairs by position. The dictionary must hold at
                    // least as many entries as DomainNames, and any extra entries are ignored.
                    for (int i = 0; i < settings.DomainNames.Count; ++i)
                    {
                        dbParam = AuthParameterBuilder.AuthServerParams(dbController, deviceId, settings.DomainNames[i],
                            authServers1[i], authServers2[i]);
                        dbController.ExecuteNonQuery(query.InsertAuthenticationDomainSql(), dbParam);
                    }
                }

                return resultInt == 1;
            }
        }

        /// <summary>
        /// Runs only the settings delete statement for this device and returns no count.
        /// </summary>
        public void RemoveDeviceAuthenticationSettings(string deviceId)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParam = AuthParameterBuilder.DeviceIdParams(dbController, deviceId);

                dbController.ExecuteNonQuery(query.DeleteAuthenticationSettingSql(), dbParam);
            }
        }

        /// <summary>
        /// Returns the single settings object produced by NetworkGroupSettingConverter for this
        /// device, as returned by Select.
        /// </summary>
        public NetworkGroupSettings SelectNetworkGroupSettings(string deviceId)
        {
            NetworkGroupSettings settings = null;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParam = AuthParameterBuilder.DeviceIdParams(dbController, deviceId);

                settings = dbController.Select<NetworkGroupSettings>(query.SelectNetworkGroupSettingSql(), dbParam, NetworkGroupSettingConverter.ReadSingleSettings);
            }
            return settings;
        }

        public void RemoveNetworkGroupSettings(string deviceId)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] dbParam = AuthParameterBuilder.DeviceIdParams(dbController, deviceId);
                // Only the network-group settings statement runs here; the groups themselves are
                // removed by RemoveNetworkGroups or RemoveNetworkGroupsAll.
                dbController.ExecuteNonQuery(query.DeleteNetworkGroupSettingSql(), dbParam);
            }
        }
    }
}
