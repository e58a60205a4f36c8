/*
 * Reads and stores a user's items-per-page choice for one feature. The login is resolved to a user
 * id first, and then the dialect-specific query runs from the provider picked in the constructor.
 * Failures are logged and a fallback value is returned rather than an exception being thrown.
 */
using System;
using System.Data;
using AccountQueries;
using AddressBookSql;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.SystemConfiguration;
using VELRITIX.Utility.DomainModel.SystemConfiguration.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.Common.Log;
using System.Data.SqlClient;

namespace VELRITIX.DataAccess.Data.PageSettings
{
    public class PageSettingsDataAccess : BaseDataAccess, IPageSettingsDataAccess
    {
        private readonly PageSettingsQueryProviderBase _queryProvider;
        /// <summary>
        /// Static, so it is shared by every instance and by GetUserIdByLogin's logging.
        /// </summary>
        private static readonly ILogger<PageSettingsDataAccess> Logger = OBROVIK.Utility.Common.Log.Logger.Create<PageSettingsDataAccess>();

        public PageSettingsDataAccess() : base()
        {
            _queryProvider = DatabaseFactory.CreateQueryProvider
                <PageSettingsQueryProviderBase, MsSqlPageSettingsQueries, FirebirdPageSettingsQueries>(Settings);
        }

        /// <summary>
        /// The login is queried twice: once only to test whether a row exists, and again through
        /// GetUserIdByLogin to read the id.
        /// </summary>
        public VELRITIX.Utility.DomainModel.SystemConfiguration.PageSettings GetFeaturePageSettings(ItemsPerPageFeatureType feature, string userLogin)
        {
            using (var db = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                try
                {
                    // A signed-in user with no row of its own (one of the directory, or the
                    // program's own services) has stored nothing, so it gets the defaults.
                    if (!db.Select(_queryProvider.SelectUserIdByLoginQuery(), PageSettingsParameters.CreateLoginParameters(db, userLogin), reader => reader.Read()))
                    {
                        // Passes the feature to the defaults, unlike the reader's fallback, which
                        // passes none.
                        return VELRITIX.Utility.DomainModel.SystemConfiguration.PageSettings.GetDefaulSettings(feature);
                    }

                    var userId = GetUserIdByLogin(db, userLogin);
                    var parameters = PageSettingsParameters.CreateFeatureUserParameters(db, feature, userId);

                    var pageSettings = db.Select(_queryProvider.SelectFeaturePageSettingsQuery(), parameters, PageSettingsReaders.ReadPageSettings);
                    // When the user has no row for this feature, the reader's defaults come back;
                    // a FeatureType still at the enum's default is then set to the requested
                    // feature.
                    if (pageSettings.FeatureType == default(ItemsPerPageFeatureType))
                    {
                        pageSettings.FeatureType = feature;
                    }

                    return pageSettings;
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception, "GetFeaturePageSettings - Exception were occured during gettings PageSettings for user");
                    // Any failure returns default for the type, not the values from
                    // GetDefaulSettings.
                    return default;
                }
            }
        }

        public bool SetFeaturePageSettings(VELRITIX.Utility.DomainModel.SystemConfiguration.PageSettings pageSettings, string userLogin)
        {
            using (var db = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                try
                {
                    var userId = GetUserIdByLogin(db, userLogin);
                    var parameters = PageSettingsParameters
                        .CreateSettingsParameters(db, pageSettings.FeatureType, pageSettings.AmountOfItems, userId);

                    // Success means the upsert reported at least one affected row. An unknown
                    // login makes GetUserIdByLogin throw, and the general catch below turns that
                    // into false.
                    return db.ExecuteNonQuery(_queryProvider.UpsertFeaturePageSettingsQuery(), parameters) > 0;
                }
                catch (SqlException exception)
                {
                    Logger.LogError(exception, "SetFeaturePageSettings - insert or update exception occured");
                    return false;
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception, "SetFeaturePageSettings - Non SQL exception occured.");
                    return false;
                }
            }
        }

        /// <summary>
        /// ReadUserId throws when the login matches no row, and the error is logged here and then
        /// rethrown. Each public caller's own catch therefore logs it a second time.
        /// </summary>
        private int GetUserIdByLogin(IDbController db, string login)
        {
            try
            {
                var parameters = PageSettingsParameters.CreateLoginParameters(db, login);

                return db.Select(_queryProvider.SelectUserIdByLoginQuery(), parameters, PageSettingsReaders.ReadUserId);
            }
            catch (Exception e)
            {
                Logger.LogError(e, "GetUserIdByLogin - User was not found");
                throw e;
            }
        }
    }
}
