/*
 * Reads and replaces per-device lists of media groups and size profiles. The SQL comes from a
 * QueryProvider picked once in the constructor, each method opens its own controller, and
 * parameters come from MediaCatalogParamBuilder. The four read methods catch any exception, log it
 * and return null. The two update methods let exceptions propagate and run in a transaction that
 * deletes the device's rows and inserts the new list. Media group results pass through
 * MediaGroupMerger.MergeByGroupId, while size profile results are returned as read.
 */
using AccountQueries;
using VELRITIX.DataAccess.Data.MediaCatalog.Converters;
using VELRITIX.DataAccess.Data.MediaCatalog.Query;
using VELRITIX.Utility.DomainModel.MediaCatalog;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.DataAccess.Data.MediaCatalog
{
    /// <summary>
    /// Defines methods for managing media group items and size profile items.
    /// </summary>
    public class MediaCatalogDataAccess : BaseDataAccess, IMediaCatalogDataAccess
    {
        #region Fields
        private QueryProvider queryProvider;
        /// <summary>
        /// Resolved from the IoC container on first use of logger, which happens only in the catch
        /// blocks, so a run with no errors never resolves it.
        /// </summary>
        private readonly Lazy<ILogger<MediaCatalogDataAccess>> loggerInstance = IoC.Instance().GetLazy<ILogger<MediaCatalogDataAccess>>();
        #endregion

        #region Properties
        public ILogger<MediaCatalogDataAccess> logger
        {
            get
            {
                return loggerInstance.Value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public MediaCatalogDataAccess()
        {
            // Settings decides which provider DatabaseFactory builds, with MsSqlQueryProvider and
            // FirebirdQueryProvider as the candidate types. Every query below is taken from this
            // instance.
            queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns media group of selected device.
        /// </summary>
        /// <param name="deviceId">The id of the device.</param>
        /// <returns>The media groups.</returns>
        public List<MediaGroupItem> GetMediaGroup(string deviceId)
        {
            try
            {
                using (var database = CreateController())
                {
                    var parameters = MediaCatalogParamBuilder.DeviceParams(database, deviceId);
                    return MediaGroupMerger.MergeByGroupId(database.Select(queryProvider.GetMediaGroup, parameters, MediaCatalogConverter.GetMediaGroup));
                }
            }
            catch (Exception ex)
            {
                // Null marks a failure, so callers must check for it before using the list.
                logger.LogError($"MediaCatalogDataAccess(): Media group cannot be retrieved. Error: {ex}");
                return null;
            }
        }

        /// <summary>
        /// Returns size profile of selected device.
        /// </summary>
        /// <param name="deviceId">The id of the device.</param>
        /// <returns>The size profiles.</returns>
        public List<SizeProfileItem> GetSizeProfile(string deviceId)
        {
            try
            {
                using (var database = CreateController())
                {
                    var parameters = MediaCatalogParamBuilder.DeviceParams(database, deviceId);
                    return database.Select(queryProvider.GetSizeProfile, parameters, MediaCatalogConverter.GetSizeProfile);
                }
            }
            catch (Exception ex)
            {
                logger.LogError($"MediaCatalogDataAccess(): Size list cannot be retrieved. Error: {ex}");
                return null;
            }
        }

        public List<SizeProfileItem> GetSizeListsByIds(string deviceId, List<string> sizeProfileIds)
        {
            try
            {
                // Calls DatabaseFactory directly, with the same Settings and ConnectionString that
                // CreateController uses.
                using (var database = DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    OBROVIK.DataAccess.DbController.Models.IDbDataParameterForList parameterForList = MediaCatalogParamBuilder.SizeProfileIdListParams(database, deviceId, sizeProfileIds, queryProvider.GetSizeProfileByIds);
                    var list = parameterForList.ParametersArray.ToList();
                    list.Add(database.CreateParameter("deviceId", deviceId));
                    return database.Select(parameterForList.Query, list.ToArray(), MediaCatalogConverter.GetSizeProfile);
                }
            }
            catch (Exception ex)
            {
                logger.LogError($"MediaCatalogDataAccess(): Size list Ids cannot be retrieved. Error: {ex}");
                return null;
            }
        }
        /// <summary>
        /// Same steps as GetSizeListsByIds but for media groups, with the rows then passed through
        /// MergeByGroupId as in GetMediaGroup.
        /// </summary>
        public List<MediaGroupItem> GetMediaGroupByIds(string deviceId, List<string> mediaGroupIds)
        {
            try
            {
                using (var database = DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    OBROVIK.DataAccess.DbController.Models.IDbDataParameterForList parameterForList = MediaCatalogParamBuilder.MediaGroupIdListParams(database, deviceId, mediaGroupIds, queryProvider.GetMediaGroupByIds);
                    var list = parameterForList.ParametersArray.ToList();
                    list.Add(database.CreateParameter("deviceId", deviceId));
                    return MediaGroupMerger.MergeByGroupId(database.Select(parameterForList.Query, list.ToArray(), MediaCatalogConverter.GetMediaGroup));
                }
            }
            catch (Exception ex)
            {
                logger.LogError($"MediaCatalogDataAccess(): Media group Ids cannot be retrieved. Error: {ex}");
                return null;
            }
        }

        /// <summary>
        /// Update lists media groups each device.
        /// </summary>
        /// <param name="deviceId">The id of the device.</param>
        /// <param name="mediaGroupItems">The media group items.</param>
        public void UpdateMediaGroup(string deviceId, List<MediaGroupItem> mediaGroupItems)
        {
            // Not wrapped in try/catch, so a failure reaches the caller instead of returning null
            // as the reads do.
            using (var database = CreateController())
            {
                database.BeginTransaction();
                var parametersMediaGroup = MediaCatalogParamBuilder.DeviceParams(database, deviceId);
                // The delete of all the device's media groups runs first, so the result is exactly
                // mediaGroupItems. With null or an empty list, the delete is still committed and
                // the device is left with none.
                database.ExecuteNonQuery(queryProvider.DeleteMediaGroup, parametersMediaGroup);
                if (mediaGroupItems != null && mediaGroupItems.Any())
                {
                    foreach (var item in mediaGroupItems)
                    {
                        // Each item gets its own parameter set and insert, and duplicates in the
                        // list are inserted as given.
                        parametersMediaGroup = MediaCatalogParamBuilder.MediaGroupParams(database, deviceId, item);
                        database.ExecuteNonQuery(queryProvider.InsertMediaGroup, parametersMediaGroup);
                    }
                }

                // Commit is the last step, so an exception in the delete or in any insert skips it
                // and nothing from this call is committed.
                database.Commit();
            }
        }

        /// <summary>
        /// Update lists size profile each device.
        /// </summary>
        /// <param name="deviceId">The id of the device.</param>
        /// <param name="sizeProfileItems">The size profile items.</param>
        public void UpdateSizeProfiles(string deviceId, List<SizeProfileItem> sizeProfileItems)
        {
            using (var database = CreateController())
            {
                database.BeginTransaction();
                var parametersMediaGroup = MediaCatalogParamBuilder.DeviceParams(database, deviceId);
                // Same delete-then-insert order as UpdateMediaGroup. A null or empty
                // sizeProfileItems leaves the device with no size profiles once committed.
                database.ExecuteNonQuery(queryProvider.DeleteSizeProfile, parametersMediaGroup);
                if (sizeProfileItems != null && sizeProfileItems.Any())
                {
                    foreach (var item in sizeProfileItems)
                    {
                        parametersMediaGroup = MediaCatalogParamBuilder.SizeProfileParams(database, deviceId, item);
                        database.ExecuteNonQuery(queryProvider.InsertSizeProfile, parametersMediaGroup);
                    }
                }

                database.Commit();
            }
        }

        /// <summary>
        /// Opens a new controller on every call, and the using blocks above dispose it when each
        /// method ends.
        /// </summary>
        private IDbController CreateController()
        {
            return DatabaseFactory.CreateController(Settings, ConnectionString);
        }
        #endregion
    }
}
