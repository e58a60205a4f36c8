/*
 * Reads and writes a device's users, simple login keys, password policy and account lockout
 * settings, keyed by device id. Each method opens its own controller from DatabaseFactory with
 * Settings and ConnectionString and disposes it at the end of a using block. Parameters come from
 * UserParameterBuilder, SQL text comes from the query provider made in the constructor, and rows
 * read by a select go to a UserRecordMapper method. The two replace methods run a delete for the
 * device before inserting the new rows. GetDeviceUsersPasswords picks between bound parameters and
 * a generated query, depending on how many logins it is given.
 */
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Common;
using VELRITIX.DataAccess.Data.DeviceUserManagement.Abstract;
using OBROVIK.DataAccess.DbController.Controller;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using OBROVIK.DataAccess.DbController;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.DataAccess.Data.Helpers;
using System.Linq;
using OBROVIK.DataAccess.DbController.Models;
using DeviceQueries;
using DeviceQueries2;

namespace VELRITIX.DataAccess.Data.DeviceUserManagement
{
    /// <summary>
    /// Provides access to data
    /// </summary>
    public class DeviceUsersDataAccess : BaseDataAccess, IDeviceUsersDataAccess
    {
        /// <summary>
        /// Query provider created once per instance and only read afterwards; every method takes
        /// its SQL text from it, so one instance uses one provider throughout its life.
        /// </summary>
        private readonly QueryProviderBase _dataAccessQueries;

        public DeviceUsersDataAccess()
        {
            // Built from Settings with QueryProviderBase as the result type and the two concrete
            // provider types as the candidates handed to the factory.
            _dataAccessQueries = DatabaseFactory.CreateQueryProvider<QueryProviderBase, DeviceSqlQueryProvider, FirebirdDeviceQueryProvider>(Settings);
        }

        /// <summary>
        /// Delete first, insert after, so the list given replaces the device's stored users instead
        /// of adding to them. An empty list runs only the delete.
        /// </summary>
        public void ReplaceDeviceUsers(List<NewDeviceUser> users, string deviceId)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Binds only the device id, which is all the delete statement receives.
                var parameters = UserParameterBuilder.DeviceIdParams(dbController, deviceId);
                dbController.ExecuteNonQuery(_dataAccessQueries.DeleteDeviceUsersSql(), parameters);

                foreach (NewDeviceUser user in users)
                {
                    // Parameters are rebuilt for every user, because each insert carries that
                    // user's own values along with the device id.
                    parameters = UserParameterBuilder.DeviceUserParams(dbController, deviceId, user);
                    dbController.ExecuteNonQuery(_dataAccessQueries.InsertDeviceUserSql(), parameters);
                }
            }
        }

        /// <summary>
        /// Gets user by device Id and login
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="login"></param>
        /// <returns></returns>
        public async Task<EditDeviceUser> GetUser(string deviceId, string login)
        {
            // LoginParams binds both the device id and the login, so the lookup is scoped to one
            // device.
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = UserParameterBuilder.LoginParams(dbController, deviceId, login);
                // The mapper passed as the third argument turns the reader into the single
                // EditDeviceUser returned.
                return dbController.Select<EditDeviceUser>(_dataAccessQueries.SelectDeviceUserByLoginSql(),
                           parameters, UserRecordMapper.ReadFirstEditDeviceUser);
            }
        }

        /// <summary>
        /// Selects all device users
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public async Task<IEnumerable<EditDeviceUser>> GetUsers(string deviceId)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = UserParameterBuilder.DeviceIdParams(dbController, deviceId);
                // Uses a different query from GetUsersWithDefaultAdmin and maps to EditDeviceUser
                // instead of DocumentBoxOwner.
                return dbController.Select<IEnumerable<EditDeviceUser>>(_dataAccessQueries.SelectDeviceUsersWithoutDefaultDeviceAdminsSql(),
                           parameters, UserRecordMapper.ReadEditDeviceUsers);
            }
        }

        /// <summary>
        /// Returns a dictionary built by ReadPasswordsByLogin from the rows found for the given
        /// logins on this device. Both branches assign result, so the initial null is never
        /// returned.
        /// </summary>
        public Dictionary<string, string> GetDeviceUsersPasswords(string deviceId, IEnumerable<string> logins)
        {
            Dictionary<string, string> result = null;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The database name, the number of logins and 1 go to the limit check. For
                // example, five logins pass 5 as the count, and the returned flag decides which
                // branch runs.
                bool canUseUnlieminted = BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), logins.Count(), 1);

                if (canUseUnlieminted)
                {
                    // LoginListParams returns a query adapted to the login list together with its
                    // parameters. The rewritten Query, not the provider's raw SQL, must be the one
                    // executed.
                    var loginsParameters = UserParameterBuilder.LoginListParams(dbController, logins, _dataAccessQueries.SelectDeviceUserPasswordsByLoginsSql());
                    var parameters = loginsParameters.ParametersArray.ToList();
                    // The device id is not part of the list parameters, so it is appended as its
                    // own parameter named deviceId before the array is rebuilt.
                    parameters.Add(dbController.CreateParameter("deviceId", deviceId));

                    result = dbController.Select<Dictionary<string, string>>(loginsParameters.Query, parameters.ToArray(), UserRecordMapper.ReadPasswordsByLogin);
                }
                else
                {
                    // Fallback path: the logins are not bound as parameters here. Instead, the
                    // helper builds a query that carries the values itself.
                    var dataAccessHelper = new DataAccessUnlimitedHelper(dbController);
                    // GetSelectUnlimitedQuery is called with WrappedValue<string> as its type
                    // argument, so each login string is wrapped to match.
                    var loginsInColl = logins.Select(s => new WrappedValue<string>(s));

                    var parameters = UserParameterBuilder.DeviceIdParams(dbController, deviceId);
                    // The "@logins" token names the spot in the provider's SQL that the helper
                    // fills from the wrapped logins. Only the device id is bound as a parameter on
                    // this path.
                    var unlimitedQuery = dataAccessHelper.GetSelectUnlimitedQuery<WrappedValue<string>>(loginsInColl, _dataAccessQueries.SelectDeviceUserPasswordsByLoginsSql(), "@logins");

                    result = dbController.Select<Dictionary<string, string>>(unlimitedQuery, parameters, UserRecordMapper.ReadPasswordsByLogin);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets users specified in list
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="userIds"></param>
        /// <returns></returns>
        public IEnumerable<EditDeviceUser> GetUsers(string deviceId, List<string> userIds)
        {
            IEnumerable<EditDeviceUser> result;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Follows the same pattern as the first branch of GetDeviceUsersPasswords, but
                // with no branch on list size: the ids always go through UserIdListParams.
                var loginsParameters = UserParameterBuilder.UserIdListParams(dbController, deviceId, userIds, _dataAccessQueries.SelectDeviceUsersByIdsSql());
                var parameters = loginsParameters.ParametersArray.ToList();
                // A separate deviceId parameter is appended to the list parameters before
                // executing the returned Query.
                parameters.Add(dbController.CreateParameter("deviceId", deviceId));

                result = dbController.Select<IEnumerable<EditDeviceUser>>(loginsParameters.Query, parameters.ToArray(), UserRecordMapper.ReadEditDeviceUsers);
            }

            return result;
        }

        public IEnumerable<SimpleLoginValue> GetSimpleLoginValues(string deviceId)
        {
            IEnumerable<SimpleLoginValue> result;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = UserParameterBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select<IEnumerable<SimpleLoginValue>>(_dataAccessQueries.SelectSimpleLoginKeysSql(), parameters, UserRecordMapper.ReadSimpleLoginValues);
            }

            return result;
        }

        public Dictionary<int, string> GetSimpleLoginKeysPasswords(string deviceId, IEnumerable<int> keyIds)
        {
            Dictionary<int, string> result;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // IntIdListParams receives no device id, so the device id is added afterwards as
                // the deviceId parameter. The result maps each key id to its password string.
                var loginsParameters = UserParameterBuilder.IntIdListParams(dbController, keyIds, _dataAccessQueries.SelectSimpleLoginKeyPasswordsSql());
                var parameters = loginsParameters.ParametersArray.ToList();
                parameters.Add(dbController.CreateParameter("deviceId", deviceId));

                result = dbController.Select<Dictionary<int, string>>(loginsParameters.Query, parameters.ToArray(), UserRecordMapper.ReadLoginPasswords);
            }

            return result;
        }

        /// <summary>
        /// Uses the same delete-then-insert order as ReplaceDeviceUsers. An empty sequence leaves
        /// only the delete executed.
        /// </summary>
        public void ReplaceSimpleKeys(string deviceId, IEnumerable<SimpleLoginValue> simpleKeys)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = UserParameterBuilder.DeviceIdParams(dbController, deviceId);
                dbController.ExecuteNonQuery(_dataAccessQueries.DeleteSimpleLoginKeysSql(), parameters);

                foreach (SimpleLoginValue simpleKey in simpleKeys)
                {
                    parameters = UserParameterBuilder.SimpleLoginParams(dbController, deviceId, simpleKey);
                    dbController.ExecuteNonQuery(_dataAccessQueries.InsertSimpleLoginKeySql(), parameters);
                }

            }
        }

        public bool InsertOrUpdatePasswordPolicy(string deviceId, PasswordPolicySettings settings)
        {
            bool result;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = UserParameterBuilder.PasswordPolicyParams(dbController, deviceId, settings);
                // True only when exactly one row is reported as affected. A count of 0, or of 2 or
                // more, gives false.
                result = dbController.ExecuteNonQuery(_dataAccessQueries.UpsertPasswordPolicySql(), parameters) == 1;
            }

            return result;
        }

        public PasswordPolicySettings SelectPasswordPolicy(string deviceId)
        {
            PasswordPolicySettings result;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = UserParameterBuilder.DeviceIdParams(dbController, deviceId);
                // ReadPasswordPolicySettings builds the settings object from whatever the select
                // returns for this device.
                result = dbController.Select<PasswordPolicySettings>(_dataAccessQueries.SelectPasswordPolicySql(),
                      parameters, UserRecordMapper.ReadPasswordPolicySettings);
            }

            return result;
        }

        public bool InsertOrUpdateAccountLockout(string deviceId, AccountLockoutSettings settings)
        {
            bool result;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = UserParameterBuilder.AccountLockoutParams(dbController, deviceId, settings);
                // Applies the same rule as the password policy upsert: success means an
                // affected-row count of exactly 1.
                result = dbController.ExecuteNonQuery(_dataAccessQueries.UpsertLockoutSettingsSql(), parameters) == 1;
            }

            return result;
        }

        public AccountLockoutSettings SelectAccountLockout(string deviceId)
        {
            AccountLockoutSettings result;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = UserParameterBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select<AccountLockoutSettings>(_dataAccessQueries.SelectLockoutSettingsSql(),
                      parameters, UserRecordMapper.ReadAccountLockoutSettings);
            }

            return result;
        }

        public IEnumerable<DocumentBoxOwner> GetUsersWithDefaultAdmin(string deviceId)
        {
            IEnumerable<DocumentBoxOwner> result;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = UserParameterBuilder.DeviceIdParams(dbController, deviceId);
                // Reads login summaries for the device and maps them to DocumentBoxOwner through
                // ReadDocumentBoxOwners. It uses a different query from the parameterless GetUsers
                // overload.
                result = dbController.Select<IEnumerable<DocumentBoxOwner>>(_dataAccessQueries.SelectDeviceUserLoginSummariesSql(),
                                    parameters, UserRecordMapper.ReadDocumentBoxOwners);
            }

            return result;
        }
    }
}
