/*
 * Builds a SystemInformation from four sources: the connection settings, a version query against
 * the engine, the feature state from the IoC container, and two true/false marks in the system
 * configuration. Those marks and the proxy settings are read and written through a
 * SystemConfigurationDataAccess made with the same settings and connection string.
 */
using System;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.System.Models;
using OBROVIK.DataAccess.Data.System.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.DataAccess.Data.System
{
    /// <summary>
    /// System information: the database comes from the settings and the engine, the first-start
    /// marks and the outside proxy from the system configuration.
    /// </summary>
    public class SystemDataAccess : BaseDataAccess, ISystemDataAccess
    {
        /// <summary>
        /// Configuration keys of the values kept by this class.
        /// </summary>
        public const string RulesInitializedKey = "rulesInitialized";
        public const string GdprAcceptedKey = "gdprAccepted";
        public const string ProxySettingsKey = "externalProxySettings";

        private static readonly ILogger<SystemDataAccess> logger = Logger.Create<SystemDataAccess>();

        private readonly SystemConfigurationDataAccess configuration;

        public SystemDataAccess()
        {
            // Settings and ConnectionString are read after the base constructor has run, so the
            // configuration object uses the same database as this one.
            configuration = new SystemConfigurationDataAccess(Settings, ConnectionString);
        }

        public SystemDataAccess(DatabaseSettings dbSettings, string connectionString)
            : base(dbSettings, connectionString)
        {
            configuration = new SystemConfigurationDataAccess(dbSettings, connectionString);
        }

        public SystemInformation GetSystemInformation()
        {
            // Any failure, whether from the version query, the IoC lookup or reading a mark, is
            // logged and turns the whole result into null.
            try
            {
                var firebird = DatabaseFactory.IsFirebird(Settings);
                string version;
                using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    version = Convert.ToString(controller.ExecuteScalar(firebird ? SystemQueries.FirebirdEngineVersion : SystemQueries.MsSqlEngineVersion));
                }

                return new SystemInformation
                {
                    DatabaseType = Settings.DatabaseType,
                    DatabaseName = Settings.DatabaseName,
                    DatabaseVersion = version,
                    FeatureSet = IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet,
                    GdprAccepted = ReadFlag(GdprAcceptedKey),
                    RulesInitialized = ReadFlag(RulesInitializedKey),
                };
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "GetSystemInformation(): the system information could not be read");
                return null;
            }
        }

        public ExternalProxySettings GetProxySettings()
        {
            // Returns null when no proxy settings are stored.
            return configuration.GetValue<ExternalProxySettings>(ProxySettingsKey);
        }

        public bool InitRules()
        {
            try
            {
                // bool.TrueString goes through the string overload, so the stored text is the
                // plain "True" that ReadFlag parses.
                configuration.SetValue(RulesInitializedKey, bool.TrueString);
                return true;
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "InitRules(): the rules mark could not be stored");
                return false;
            }
        }

        public void InitRulesFailed()
        {
            // Unlike InitRules, this method lets any exception from the write reach the caller.
            configuration.SetValue(RulesInitializedKey, bool.FalseString);
        }

        private bool ReadFlag(string key)
        {
            // A missing key, a NULL value or text other than a boolean reads as false.
            // bool.TryParse ignores case, so "true" and "True" both count as set.
            return bool.TryParse(configuration.GetValue(key), out var flag) && flag;
        }
    }
}
