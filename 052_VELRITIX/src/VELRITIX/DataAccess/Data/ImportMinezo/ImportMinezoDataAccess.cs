/*
 * Imports a parsed export into the local database in three stages: devices, then users, then SMTP
 * server settings, each recording its outcome in one shared ImportResult. Devices and users are
 * handled one record at a time, each with its own database controller and its own exception
 * handling, so a failing record is logged while the rest continue. The providers built in the
 * constructor pick query text for the configured database engine. The logger and the system
 * configuration are resolved from the IoC container on first use.
 */
using AccountQueries;
using DeviceQueries2;
using DeviceQueries3;
using VELRITIX.DataAccess.Data.Abstract;
using ISystemConfigurationDataAccess = VELRITIX.DataAccess.Data.Abstract.ISystemConfigurationDataAccess;
using VELRITIX.DataAccess.Data.Device;
using VELRITIX.Utility.DomainModel.Device;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.Data.Abstract;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OBROVIK.Utility.Common.Security;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Users;
using OBROVIK.DataAccess.Data.Users.Query;
using OBROVIK.DataAccess.Data.Users.Converters;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Ioc;
using VELRITIX.Utility.DomainModel.ImportMinezo;
using FirebirdDeviceInsertQuery = DeviceQueries3.FirebirdDeviceInsertProvider;

namespace VELRITIX.DataAccess.Data.ImportMinezo
{
    public class ImportMinezoDataAccess : BaseDataAccess, IImportMinezoDataAccess
    {
        /// <summary>
        /// Upper bound on the total number of users; ImportUsers subtracts the existing count from
        /// it to get how many may still be added.
        /// </summary>
        private const int MaxUsers = 500;

        /// <summary>
        /// The Lazy wrapper defers resolving the logger until the logger property is first read.
        /// </summary>
        private readonly Lazy<ILogger<ImportMinezoDataAccess>> minezoLogger = IoC.Instance().GetLazy<ILogger<ImportMinezoDataAccess>>();
        private ILogger<ImportMinezoDataAccess> logger => minezoLogger.Value;

        /// <summary>
        /// Read only by ImportSnmpSettings, which stores the serialized SMTP settings through it.
        /// </summary>
        private readonly Lazy<ISystemConfigurationDataAccess> systemConfigurationDataAccess = IoC.Instance().GetLazy<ISystemConfigurationDataAccess>();
        private ISystemConfigurationDataAccess systemConfiguration => systemConfigurationDataAccess.Value;

        private readonly QueryProvider2 _deviceProvider;
        private readonly IDeviceQueryDialect _importProvider;
        private readonly QueryProvider _userQueryProvider;
        private readonly string smtpSettingsKey = "smtpServerSettings";

        /// <summary>
        /// Each provider is chosen from Settings, giving the SQL Server or the Firebird variant of
        /// the device, device-insert and user queries.
        /// </summary>
        public ImportMinezoDataAccess()
        {
            _deviceProvider = DatabaseFactory.CreateQueryProvider<QueryProvider2, MsSqlDeviceQueryProvider, FirebirdDeviceQueries>(Settings);
            _importProvider = DatabaseFactory.CreateQueryProvider<IDeviceQueryDialect, DeviceInsertQuery, FirebirdDeviceInsertQuery>(Settings);
            _userQueryProvider = DatabaseFactory.CreateQueryProvider<
                QueryProvider,
                MsSqlQueryProvider,
                FirebirdQueryProvider>(Settings);
        }

        /// <summary>
        /// The stages always run in this order and none aborts the others. ImportDevices and
        /// ImportUsers fill the _importResult passed to them, so their return values are not
        /// needed. A null Devices or Users list throws from its foreach, which sits outside the
        /// per-item try, and that ends the whole import.
        /// </summary>
        public ImportResult Import(ParseInfo model)
        {
            var _importResult = new ImportResult();
            ImportDevices(model.Devices, _importResult);
            ImportUsers(model.Users, _importResult);
            // SmtpImported is true only when serializing and storing completed without an
            // exception; a null settings object serializes to the JSON text null and is still
            // stored.
            _importResult.SmtpImported = ImportSnmpSettings(model.SmptpSettings);

            return _importResult;
        }

        /// <summary>
        /// For each device: check whether the id exists, run the device insert, then insert its
        /// counters, then one row per media input. Only after all of these succeed is the id
        /// recorded and counted as imported.
        /// </summary>
        private ImportResult ImportDevices(List<DeviceImportInfo> imprtDevices, ImportResult importResult)
        {
            importResult = importResult ?? new ImportResult();
            int _importedCounter = 0;
            int _notImportedCounter = 0;
            int _totalDevices = 0;

            // Replaced on every call, so ids from an earlier import are not carried over.
            importResult.ImportedDevicesIds = new HashSet<string>();

            foreach (var item in imprtDevices)
            {
                _totalDevices++;
                try
                {
                    // Disposed at the end of each iteration, including when continue or an
                    // exception leaves the block.
                    using (IDbController controller = DatabaseFactory.CreateController(Settings, ConnectionString))
                    {
                        var isExist = controller.Select(_deviceProvider.SelectDeviceIdById(),
                            DbParamBuilder.DeviceIdParams(controller, item.DeviceId),
                                DeviceConverter.HasDeviceId);

                        if (isExist)
                        {
                            this.logger.LogWarning("Skip device " + LogProtector.Hash(item.DeviceId) + " it is already exist");
                            _notImportedCounter++;
                            continue;
                        }

                        // The device insert, the counters and the media rows are separate
                        // statements; if a later one throws, the catch below logs it and the
                        // device is counted neither as imported nor as skipped.
                        var parameters = ImportMinezoHelper.CreateDeviceParams(controller, item);
                        controller.ExecuteNonQuery(_importProvider.DialectName(), parameters);

                        parameters = DbParamBuilder.CountersExtraParams(controller, item.DeviceId, item.Counters);
                        controller.ExecuteNonQuery(_deviceProvider.InsertDeviceCounterQuery(), parameters);

                        foreach (DeviceMediaInput input in item.Inputs)
                        {
                            // Null media names are replaced in place, so the caller's
                            // DeviceImportInfo is changed before the parameters are built.
                            if (input.MediaName == null)
                            {
                                input.MediaName = string.Empty;
                            }

                            parameters = DbParamBuilder.MediaInputParams(controller, item.DeviceId, input);
                            controller.ExecuteNonQuery(_deviceProvider.InsertMediaInput(), parameters);
                        }
                        importResult.ImportedDevicesIds.Add(item.DeviceId);
                        _importedCounter++;
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only logged, so the failed count is DevicesTotal minus
                    // DevicesImported minus DevicesSkipped: 5 total, 3 imported and 1 skipped
                    // means 1 failed.
                    this.logger.LogError("ImportDevices DeviceId: {0}, occurred error: {1}", LogProtector.Hash(item.DeviceId), ex);
                }
            }

            importResult.DevicesImported = _importedCounter;
            importResult.DevicesSkipped = _notImportedCounter;
            importResult.DevicesTotal = _totalDevices;

            return importResult;
        }

        /// <summary>
        /// Stores the SMTP settings as JSON under smtpSettingsKey and reports success as a bool
        /// instead of throwing.
        /// </summary>
        private bool ImportSnmpSettings(SmtpServerSettings smtpSettings)
        {
            bool result = false;
            try
            {
                systemConfiguration.SetValue(smtpSettingsKey, JsonConvert.SerializeObject(smtpSettings));
                result = true;
            }
            catch (Exception ex)
            {
                logger.LogError("ImportSnmpSettings occurred error: {0}", ex);
            }
            return result;
        }

        private ImportResult ImportUsers(List<User> obrovikUsers, ImportResult importResult)
        {
            importResult = importResult ?? new ImportResult();
            // Capacity example: with 480 users stored, 500 - 480 = 20, so the loop stops after 20
            // inserts; with 510 stored the value is -10 and the loop breaks on the first user.
            int maxUsersPerPlan = MaxUsers - GetAllUsersCount();

            int importedUsersCount = 0;
            int failedToImportUserCount = 0;

            foreach (var user in obrovikUsers)
            {
                if (importedUsersCount >= maxUsersPerPlan)
                {
                    logger.LogWarning("ImportUser {0} users already exist", MaxUsers);
                    break;
                }

                // Admin accounts are never imported, whatever the remaining capacity.
                if (user.Role == UserRoles.Admin)
                {
                    logger.LogWarning("ImportUser skip admin user " + user.Login);
                    continue;
                }

                try
                {
                    using (IDbController controller = DatabaseFactory.CreateController(Settings, ConnectionString))
                    {
                        // Existence is tested by login alone, so a login that is already present
                        // is skipped even if its other fields differ.
                        var _existUser = controller.Select(_userQueryProvider.SelectObrovikUserByLogin, UserHelpers.CreateLoginDbParams(controller, user.Login), UserConverters.IsExistFrom);
                        if (_existUser)
                        {
                            this.logger.LogWarning("Skip importing user it already exist " + user.Login);
                            continue;
                        }

                        var _importUser = UserHelpers.CreateUserDbParams(controller, user);

                        controller.ExecuteScalar(
                            _userQueryProvider.CreateNew,
                            _importUser
                            );

                        importedUsersCount++;
                    }
                }
                catch (Exception ex)
                {
                    this.logger.LogError($"ImportUser users: {user.Login}, occurred error: {ex}");
                    failedToImportUserCount++;
                }
            }
            importResult.UsersImported = importedUsersCount;
            importResult.UsersTotal = obrovikUsers.Count;
            // Skipped covers admins, existing logins and users never reached after the capacity
            // break: 10 total, 6 imported and 1 failed gives 3 skipped.
            importResult.UsersSkipped = importResult.UsersTotal - importedUsersCount - failedToImportUserCount;

            return importResult;
        }

        /// <summary>
        /// Counts the users currently stored, using a short-lived controller of its own.
        /// ImportUsers calls it once before its loop, so the cap is not recalculated as users are
        /// added.
        /// </summary>
        private int GetAllUsersCount()
        {
            int total;
            using (IDbController controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                total = controller.Select(_userQueryProvider.GetObrovikUserCount, UserConverters.GetTotalUserCount);
            }
            return total;
        }
    }
}
