/*
 * Stores and loads the cloud access entries of a device. Saving replaces the whole set: the
 * device's rows are deleted, then each item is inserted on the same controller. Loading wraps the
 * select in its own controller and turns any exception into a logged null, while the select itself
 * can also run on a controller the caller already holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DeviceQueries2;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.CloudAccess.Converters;
using VELRITIX.DataAccess.Data.CloudAccess.Query;
using VELRITIX.Utility.DomainModel.CloudAccess;
using VELRITIX.Utility.DomainModel.Dashboard;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.Ioc;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace VELRITIX.DataAccess.Data.CloudAccess;

public class CloudAccessDataAccess : BaseDataAccess, ICloudAccessDataAccess
{
    #region Instance Variables

    /// <summary>
    /// The container lookup runs on the first access of logger, not at construction.
    /// </summary>
    private readonly Lazy<ILogger<CloudAccessDataAccess>> _logger = IoC.Instance ().GetLazy<ILogger<CloudAccessDataAccess>> ();
    public ILogger<CloudAccessDataAccess> logger => _logger.Value;
    private QueryProvider _queryProvider;

    #endregion Instance Variables

    #region Constructors

    public CloudAccessDataAccess ()
    {
        _queryProvider = DatabaseFactory
                             .CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider> (Settings);
    }

    #endregion Constructors

    #region Implementation of ICloudAccessDataAccess

    /// <summary>
    /// An empty list clears all entries of the device; a null list throws in the foreach only after
    /// the delete has run. Each insert gets a freshly built parameter array.
    /// </summary>
    public void UpdateCloudAccess (string deviceId, List<CloudAccessItem> cloudAccessItem)
    {
        using(var dbController = CreateController())
        {
            var parameters = CloudAccessParameters.CreateDeviceIdParameters (dbController, deviceId);
            dbController.ExecuteNonQuery (_queryProvider.DeleteCloudAccess, parameters);
            foreach (var cloudAccess in cloudAccessItem)
            {
                parameters = CloudAccessParameters.CreateCloudAccessParameters (dbController, deviceId, cloudAccess);
                dbController.ExecuteNonQuery (_queryProvider.InsertCloudAccess, parameters);
            }
        }
    }

    /// <summary>
    /// Any exception is logged and turned into null, so callers must read null as failure and an
    /// empty list as a device with no entries.
    /// </summary>
    public List<CloudAccessItem> GetCloudAccess (string deviceId)
    {
        try
        {
            using(var dbController = CreateController ())
            {
                return GetCloudAccessSettings (deviceId, dbController);
            }
        }
        catch (Exception exception)
        {
            logger.LogError ($"Cloud access items can not be retrieved from database. Error: {exception}");
            return null;
        }
    }

    /// <summary>
    /// Runs on the caller's controller and does not dispose it, so the caller keeps ownership of
    /// the connection.
    /// </summary>
    public List<CloudAccessItem> GetCloudAccessSettings (string deviceId, IDbController dbController)
    {
        var parameters = CloudAccessParameters.CreateDeviceIdParameters (dbController, deviceId);
        Func<IDataReader, List<CloudAccessItem>> function = CloudAccessConverter.GetCloudAccessSettings;
        return dbController.Select (_queryProvider.SelectCloudAccess, parameters, function);
    }

    #endregion Implementation of ICloudAccessDataAccess

    private IDbController CreateController () => DatabaseFactory.CreateController (Settings, ConnectionString);
}
