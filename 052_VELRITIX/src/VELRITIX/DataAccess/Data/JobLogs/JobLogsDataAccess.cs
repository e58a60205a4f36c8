/*
 * Stores and reads back per-device job status and job log lists for print, send, store and
 * scheduled jobs, using SQL text taken from a query provider built in the constructor. Each Update
 * method opens its own controller and starts a transaction. It then runs the matching clear
 * statement for the device, hands any new items to InsertJobStatusItems and commits.
 * InsertJobStatusItems picks the insert statement from each item's JobType and, for some types,
 * writes one detail row per destination through InsertJobStatusItemDetails. Each Get method runs
 * one parameterised select and maps the result through a JobLogsConverter method, and every public
 * method logs a failure and returns false or null rather than throwing.
 */
using AccountQueries;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.JobLogs.Converters;
using VELRITIX.Utility.DomainModel.Jobs;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.DataAccess.Data.JobLogs;

/// <summary>
/// The only instance fields are the query provider and the lazy logger. Every public method creates
/// and disposes its own controller in a using block, so no connection or transaction is kept
/// between calls.
/// </summary>
public class JobLogsDataAccess : BaseDataAccess, IJobLogsDataAccess
{
    /// <summary>
    /// Set once in the constructor and only read afterwards. Every clear, insert and select string
    /// used below is a property of this object, so the SQL text stays fixed for the lifetime of the
    /// instance.
    /// </summary>
    private readonly Query.QueryProvider _queryProvider;

    /// <summary>
    /// Resolved from the IoC container on first access to Logger. Logger is read only in the catch
    /// blocks below, so a run with no failures never resolves it.
    /// </summary>
    private readonly Lazy<ILogger<JobLogsDataAccess>> _logger = IoC.Instance().GetLazy<ILogger<JobLogsDataAccess>>();
    public ILogger<JobLogsDataAccess> Logger
    {
        get { return _logger.Value; }
    }

    #region CONSTRUCTOR

    public JobLogsDataAccess()
    {
        // The factory receives the shared provider type, the MS SQL and Firebird implementations
        // and Settings, and returns the result as Query.QueryProvider. The methods below therefore
        // use the same property names whichever of the two implementations comes back.
        _queryProvider = DatabaseFactory.CreateQueryProvider<Query.QueryProvider, JobLogs.Query.MsSqlQueryProvider, JobLogs.Query.FirebirdQueryProvider>(Settings);
    }

    #endregion

    #region IJobLogsDataAccess Members

    /// <summary>
    /// Update job status of device in the database.
    /// </summary>
    /// <param name="deviceId">Device Id</param>
    /// <param name="printJobStatusValues">Print Job status list</param>
    /// <returns>Result</returns>
    public bool UpdatePrintJobStatus(string deviceId, List<JobValueItem> printJobStatusValues)
    {
        try
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Must come before the clear statement. Both the delete and every insert in
                // InsertJobStatusItems run on this same controller, which is passed down rather
                // than reopened.
                dbController.BeginTransaction();
                // Builds the device-id parameter set for the clear statement. The same factory
                // method also supplies the parameters for the GetAll selects further down.
                var parameters = JobParameterFactory.CreateClearByDeviceIdParams(dbController, deviceId);
                var queryString = _queryProvider.ClearPrintJobStatusByDeviceId;
                dbController.ExecuteNonQuery(queryString, parameters);
                // A null or empty list is not an error. The clear statement still runs and is
                // committed with nothing inserted after it, and the method returns true.
                if (printJobStatusValues != null && printJobStatusValues.Count > 0)
                {
                    // Items are routed by their own JobType, not by this method. For example, one
                    // Print item with SenderInfo and two destinations plus one Store item gives a
                    // print insert, two detail inserts and a store insert, so five statements run
                    // in all, counting the clear, before Commit.
                    InsertJobStatusItems(deviceId, printJobStatusValues, dbController);
                }
                dbController.Commit();
                return true;
            }
        }
        catch (Exception ex)
        {
            // Any exception from opening the controller, the clear or an insert lands here, so
            // Commit is not reached. The caller only sees false, and the exception text goes to
            // the log.
            Logger.LogError($"{nameof(UpdatePrintJobStatus)}(): Failed to update device print job status. Error: {ex}");
            return false;
        }
    }

    /// <summary>
    /// Update job status of device in the database.
    /// </summary>
    /// <param name="deviceId">Device Id</param>
    /// <param name="sendJobStatusValues">Send Job status list</param>
    /// <returns>Result</returns>
    public bool UpdateSendJobStatus(string deviceId, List<JobValueItem> sendJobStatusValues)
    {
        try
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                dbController.BeginTransaction();
                var parameters = JobParameterFactory.CreateClearByDeviceIdParams(dbController, deviceId);
                // Same clear-insert-commit sequence as the print variant, but with the send job
                // status clear statement.
                var queryString = _queryProvider.ClearSendJobStatusByDeviceId;
                dbController.ExecuteNonQuery(queryString, parameters);
                // With a null or empty list, the send job status clear is still committed on its
                // own.
                if (sendJobStatusValues != null && sendJobStatusValues.Count > 0)
                {
                    // Each Send item gets one main row, plus one destination row per entry when
                    // its Destinations list is non-null.
                    InsertJobStatusItems(deviceId, sendJobStatusValues, dbController);
                }
                dbController.Commit();
                return true;
            }
        }
        catch (Exception ex)
        {
            // Returning false here covers a failure at any step, so the caller cannot tell whether
            // the clear or one of the inserts failed.
            Logger.LogError($"{nameof(UpdateSendJobStatus)}(): Failed to update device send job status. Error: {ex}");
            return false;
        }
    }

    /// <summary>
    /// Update job status of device in the database.
    /// </summary>
    /// <param name="deviceId">Device Id</param>
    /// <param name="storeJobStatusValues">Store Job status list</param>
    /// <returns>Result</returns>
    public bool UpdateStoreJobStatus(string deviceId, List<JobValueItem> storeJobStatusValues)
    {
        try
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                dbController.BeginTransaction();
                var parameters = JobParameterFactory.CreateClearByDeviceIdParams(dbController, deviceId);
                // Uses the store job status clear statement. Store items write a single row each,
                // with no destination or sender detail rows.
                var queryString = _queryProvider.ClearStoreJobStatusByDeviceId;
                dbController.ExecuteNonQuery(queryString, parameters);
                // An empty or null list still commits the clear and returns true.
                if (storeJobStatusValues != null && storeJobStatusValues.Count > 0)
                {
                    InsertJobStatusItems(deviceId, storeJobStatusValues, dbController);
                }
                dbController.Commit();
                return true;
            }
        }
        catch (Exception ex)
        {
            // The catch returns false, and the clear and inserts above are left uncommitted.
            Logger.LogError($"{nameof(UpdateStoreJobStatus)}(): Failed to update device store job status. Error: {ex}");
            return false;
        }
    }

    /// <summary>
    /// Update job status of device in the database.
    /// </summary>
    /// <param name="deviceId">Device Id</param>
    /// <param name="scheduledJobStatusValues">Scheduled Job status list</param>
    /// <returns>Result</returns>
    public bool UpdateScheduledJobStatus(string deviceId, List<JobValueItem> scheduledJobStatusValues)
    {
        try
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                dbController.BeginTransaction();
                var parameters = JobParameterFactory.CreateClearByDeviceIdParams(dbController, deviceId);
                // Scheduled status has a clear and an insert but no job log counterpart in this
                // class.
                var queryString = _queryProvider.ClearScheduledJobStatusByDeviceId;
                dbController.ExecuteNonQuery(queryString, parameters);
                if (scheduledJobStatusValues != null && scheduledJobStatusValues.Count > 0)
                {
                    // Each Scheduled item writes its main row and then one scheduled destination
                    // row per destination, if Destinations is non-null.
                    InsertJobStatusItems(deviceId, scheduledJobStatusValues, dbController);
                }
                dbController.Commit();
                return true;
            }
        }
        catch (Exception ex)
        {
            // Logged with the method name so scheduled failures can be told apart from the other
            // Update methods.
            Logger.LogError($"{nameof(UpdateScheduledJobStatus)}(): Failed to update device scheduled job status. Error: {ex}");
            return false;
        }
    }

    /// <summary>
    /// Update job log of device in the database.
    /// </summary>
    /// <param name="deviceId">Device Id</param>
    /// <param name="printJobLogValues">Print Job log list</param>
    /// <returns>Result</returns>
    public bool UpdatePrintJobLog(string deviceId, List<JobValueItem> printJobLogValues)
    {
        try
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                dbController.BeginTransaction();
                var parameters = JobParameterFactory.CreateClearByDeviceIdParams(dbController, deviceId);
                // The log variants follow the same clear-then-insert pattern. They still go
                // through InsertJobStatusItems, which reaches the log insert statements only for
                // items whose JobType is PrintJobLog, SendJobLog or StoreJobLog.
                var queryString = _queryProvider.ClearPrintJobLogByDeviceId;
                dbController.ExecuteNonQuery(queryString, parameters);
                if (printJobLogValues != null && printJobLogValues.Count > 0)
                {
                    // An item marked Print rather than PrintJobLog is written with the print job
                    // status insert instead, because dispatch looks only at JobType.
                    InsertJobStatusItems(deviceId, printJobLogValues, dbController);
                }
                dbController.Commit();
                return true;
            }
        }
        catch (Exception ex)
        {
            Logger.LogError($"{nameof(UpdatePrintJobLog)}(): Failed to update device print job log. Error: {ex}");
            return false;
        }
    }

    /// <summary>
    /// Update job log of device in the database.
    /// </summary>
    /// <param name="deviceId">Device Id</param>
    /// <param name="sendJobLogValues">Send Job log list</param>
    /// <returns>Result</returns>
    public bool UpdateSendJobLog(string deviceId, List<JobValueItem> sendJobLogValues)
    {
        try
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                dbController.BeginTransaction();
                var parameters = JobParameterFactory.CreateClearByDeviceIdParams(dbController, deviceId);
                // Uses the send job log clear statement. Inserts for SendJobLog items add one log
                // destination row per destination.
                var queryString = _queryProvider.ClearSendJobLogByDeviceId;
                dbController.ExecuteNonQuery(queryString, parameters);
                // A null or empty list still clears and commits for this device.
                if (sendJobLogValues != null && sendJobLogValues.Count > 0)
                {
                    InsertJobStatusItems(deviceId, sendJobLogValues, dbController);
                }
                dbController.Commit();
                return true;
            }
        }
        catch (Exception ex)
        {
            Logger.LogError($"{nameof(UpdateSendJobLog)}(): Failed to update device send job log. Error: {ex}");
            return false;
        }
    }

    /// <summary>
    /// Update job log of device in the database.
    /// </summary>
    /// <param name="deviceId">Device Id</param>
    /// <param name="storeJobLogValues">Store Job log list</param>
    /// <returns>Result</returns>
    public bool UpdateStoreJobLog(string deviceId, List<JobValueItem> storeJobLogValues)
    {
        try
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                dbController.BeginTransaction();
                var parameters = JobParameterFactory.CreateClearByDeviceIdParams(dbController, deviceId);
                // Uses the store job log clear statement. StoreJobLog items produce only their
                // main row.
                var queryString = _queryProvider.ClearStoreJobLogByDeviceId;
                dbController.ExecuteNonQuery(queryString, parameters);
                if (storeJobLogValues != null && storeJobLogValues.Count > 0)
                {
                    // Reached only with at least one item; otherwise the method just commits the
                    // clear.
                    InsertJobStatusItems(deviceId, storeJobLogValues, dbController);
                }
                dbController.Commit();
                return true;
            }
        }
        catch (Exception ex)
        {
            Logger.LogError($"{nameof(UpdateStoreJobLog)}(): Failed to update device store job log. Error: {ex}");
            return false;
        }
    }

    /// <summary>
    /// Get data of print job status
    /// </summary>
    /// <param name="deviceId">Device ID</param>
    /// <returns>List of JobValueItem</returns>
    public List<JobValueItem> GetAllPrintJobStatus(string deviceId)
    {
        try
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Reuses the parameter set built for the clear statements, so the select is keyed
                // by device id alone.
                var parameters = JobParameterFactory.CreateClearByDeviceIdParams(dbController, deviceId);
                // The controller runs the select and builds the returned list through the
                // converter passed as the last argument.
                return dbController.Select(_queryProvider.GetAllPrintJobStatus, parameters,
                    JobLogsConverter.GetAllPrintJobStatus);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError($"{nameof(GetAllPrintJobStatus)}(): Print job status cannot be retrieved from database. Error: {ex}");
            // Null means failure here, so a caller must check for null before using the result as
            // a list.
            return null;
        }
    }

    /// <summary>
    /// Get data of send job status
    /// </summary>
    /// <param name="deviceId">Device ID</param>
    /// <returns>List of JobValueItem</returns>
    public List<JobValueItem> GetAllSendJobStatus(string deviceId)
    {
        try
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Same pattern as GetAllPrintJobStatus, with the send job status select and its
                // own converter.
                var parameters = JobParameterFactory.CreateClearByDeviceIdParams(dbController, deviceId);
                return dbController.Select(_queryProvider.GetAllSendJobStatus, parameters,
                    JobLogsConverter.GetAllSendJobStatus);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError($"{nameof(GetAllSendJobStatus)}(): Send job status cannot be retrieved from database. Error: {ex}");
            // On failure the caller gets null, the same as the other getters.
            return null;
        }
    }

    /// <summary>
    /// Get data of store job status
    /// </summary>
    /// <param name="deviceId">Device ID</param>
    /// <returns>List of JobValueItem</returns>
    public List<JobValueItem> GetAllStoreJobStatus(string deviceId)
    {
        try
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Device-id parameters and the store job status select, mapped by the store
                // converter.
                var parameters = JobParameterFactory.CreateClearByDeviceIdParams(dbController, deviceId);
                return dbController.Select(_queryProvider.GetAllStoreJobStatus, parameters,
                    JobLogsConverter.GetAllStoreJobStatus);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError($"{nameof(GetAllStoreJobStatus)}(): Store job status cannot be retrieved from database. Error: {ex}");
            return null;
        }
    }

    /// <summary>
    /// Get data of scheduled job status
    /// </summary>
    /// <param name="deviceId">Device ID</param>
    /// <returns>List of JobValueItem</returns>
    public List<JobValueItem> GetAllScheduledJobStatus(string deviceId)
    {
        try
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Device-id parameters and the scheduled job status select, mapped by the
                // scheduled converter.
                var parameters = JobParameterFactory.CreateClearByDeviceIdParams(dbController, deviceId);
                return dbController.Select(_queryProvider.GetAllScheduledJobStatus, parameters,
                    JobLogsConverter.GetAllScheduledJobStatus);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError($"{nameof(GetAllScheduledJobStatus)}(): Scheduled job status cannot be retrieved from database. Error: {ex}");
            return null;
        }
    }

    /// <summary>
    /// Get data of print job log
    /// </summary>
    /// <param name="deviceId">Device ID</param>
    /// <returns>List of JobValueItem</returns>
    public List<JobValueItem> GetAllPrintJobLog(string deviceId)
    {
        try
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Reads the print job log for the device with no row limit. GetPrintJobLogByLimit
                // is the limited variant.
                var parameters = JobParameterFactory.CreateClearByDeviceIdParams(dbController, deviceId);
                return dbController.Select(_queryProvider.GetAllPrintJobLog, parameters,
                    JobLogsConverter.GetAllPrintJobLog);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError($"{nameof(GetAllPrintJobLog)}(): Print job log cannot be retrieved from database. Error: {ex}");
            return null;
        }
    }

    /// <summary>
    /// Get data of send job log
    /// </summary>
    /// <param name="deviceId">Device ID</param>
    /// <returns>List of JobValueItem</returns>
    public List<JobValueItem> GetAllSendJobLog(string deviceId)
    {
        try
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Unlimited send job log read for the device.
                var parameters = JobParameterFactory.CreateClearByDeviceIdParams(dbController, deviceId);
                return dbController.Select(_queryProvider.GetAllSendJobLog, parameters,
                    JobLogsConverter.GetAllSendJobLog);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError($"{nameof(GetAllSendJobLog)}(): Send job log cannot be retrieved from database. Error: {ex}");
            return null;
        }
    }

    /// <summary>
    /// Get data of store job log
    /// </summary>
    /// <param name="deviceId">Device ID</param>
    /// <returns>List of JobValueItem</returns>
    public List<JobValueItem> GetAllStoreJobLog(string deviceId)
    {
        try
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Unlimited store job log read for the device.
                var parameters = JobParameterFactory.CreateClearByDeviceIdParams(dbController, deviceId);
                return dbController.Select(_queryProvider.GetAllStoreJobLog, parameters,
                    JobLogsConverter.GetAllStoreJobLog);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError($"{nameof(GetAllStoreJobLog)}(): Store job log cannot be retrieved from database. Error: {ex}");
            // Null again stands for a failed read.
            return null;
        }
    }

    /// <summary>
    /// Thực hiện lấy dữ liệu print job log theo số lượng giới hạn
    /// </summary>
    public List<JobValueItem> GetPrintJobLogByLimit(string deviceId, int maxlimit)
    {
        try
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // maxlimit is passed to the parameter factory unchanged. This method does not
                // check for zero or negative values.
                var parameters = JobParameterFactory.CreateLimitParams(dbController, deviceId, maxlimit);
                // Runs the limited select but maps results with the same converter as
                // GetAllPrintJobLog, so both methods return items shaped the same way.
                return dbController.Select(_queryProvider.GetPrintJobLogByLimit, parameters,
                    JobLogsConverter.GetAllPrintJobLog);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError($"{nameof(GetPrintJobLogByLimit)}(): Print job log cannot be retrieved from database. Error: {ex}");
            return null;
        }
    }

    /// <summary>
    /// Thực hiện lấy dữ liệu send job log theo số lượng giới hạn
    /// </summary>
    public List<JobValueItem> GetSendJobLogByLimit(string deviceId, int maxlimit)
    {
        try
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The device id and maxlimit go into one parameter set for the limited send job
                // log select.
                var parameters = JobParameterFactory.CreateLimitParams(dbController, deviceId, maxlimit);
                // Mapped with the GetAllSendJobLog converter, the same one the unlimited read
                // uses.
                return dbController.Select(_queryProvider.GetSendJobLogByLimit, parameters,
                    JobLogsConverter.GetAllSendJobLog);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError($"{nameof(GetSendJobLogByLimit)}(): Send job log cannot be retrieved from database. Error: {ex}");
            return null;
        }
    }

    /// <summary>
    /// Thực hiện lấy dữ liệu store job log theo số lượng giới hạn
    /// </summary>
    public List<JobValueItem> GetStoreJobLogByLimit(string deviceId, int maxlimit)
    {
        try
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The device id and maxlimit go into one parameter set for the limited store job
                // log select.
                var parameters = JobParameterFactory.CreateLimitParams(dbController, deviceId, maxlimit);
                // Mapped with the GetAllStoreJobLog converter, the same one the unlimited read
                // uses.
                return dbController.Select(_queryProvider.GetStoreJobLogByLimit, parameters,
                    JobLogsConverter.GetAllStoreJobLog);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError($"{nameof(GetStoreJobLogByLimit)}(): Store job log cannot be retrieved from database. Error: {ex}");
            return null;
        }
    }


    #endregion

    #region Helper Methods

    /// <summary>
    /// Insert data to the database.
    /// </summary>
    /// <param name="deviceId">Device ID</param>
    /// <param name="jobValueItems">List of JobValueItem</param>
    /// <param name="dbController">Controller instance</param>
    private void InsertJobStatusItems(string deviceId, List<JobValueItem> jobValueItems, IDbController dbController)
    {
        // The caller begins the transaction before its clear statement, so the clear and these
        // inserts are committed together or not at all.
        foreach (JobValueItem item in jobValueItems)
        {
            // Dispatch is per item, so a list may mix types. An item whose JobType has no case
            // here is skipped without error and without a row.
            switch (item.JobType)
            {
                case JobTypes.Print:
                    {
                        string queryString = _queryProvider.InsertPrintJobStatus;
                        var parameters = JobParameterFactory.CreatePrintJobStatusParams(dbController, deviceId, item);
                        // The main row is written first and its detail rows follow, all on the
                        // caller's controller and transaction.
                        dbController.ExecuteNonQuery(queryString, parameters);

                        // Detail rows need both SenderInfo and Destinations to be non-null. The
                        // rows come from Destinations alone, one per destination, and the whole
                        // item is handed to the parameter factory alongside each one.
                        if (item.SenderInfo != null && item.Destinations != null)
                        {
                            InsertJobStatusItemDetails(deviceId, dbController, item, _queryProvider.InsertJobStatusPrintSenderInfo);
                        }
                    }

                    break;
                case JobTypes.Send:
                    {
                        string queryString = _queryProvider.InsertSendJobStatus;
                        var parameters = JobParameterFactory.CreateSendJobStatusParams(dbController, deviceId, item);
                        dbController.ExecuteNonQuery(queryString, parameters);

                        // Only Destinations is checked for send items, so SenderInfo plays no part
                        // here.
                        if (item.Destinations != null)
                        {
                            InsertJobStatusItemDetails(deviceId, dbController, item, _queryProvider.InsertJobStatusSendDestination);
                        }
                    }

                    break;
                case JobTypes.Store:
                    {
                        string queryString = _queryProvider.InsertStoreJobStatus;
                        var parameters = JobParameterFactory.CreateStoreJobStatusParams(dbController, deviceId, item);
                        // Store items have no detail statement, so any Destinations they carry are
                        // not written.
                        dbController.ExecuteNonQuery(queryString, parameters);
                    }

                    break;
                case JobTypes.Scheduled:
                    {
                        string queryString = _queryProvider.InsertScheduledJobStatus;
                        var parameters = JobParameterFactory.CreateScheduledJobStatusParams(dbController, deviceId, item);
                        dbController.ExecuteNonQuery(queryString, parameters);

                        // The same Destinations-only check as Send, but with the scheduled
                        // destination insert.
                        if (item.Destinations != null)
                        {
                            InsertJobStatusItemDetails(deviceId, dbController, item, _queryProvider.InsertJobStatusScheduledDestination);
                        }
                    }

                    break;
                case JobTypes.PrintJobLog:
                    {
                        string queryString = _queryProvider.InsertPrintJobLog;
                        var parameters = JobParameterFactory.CreatePrintJobLogParams(dbController, deviceId, item);
                        dbController.ExecuteNonQuery(queryString, parameters);

                        // Mirrors the Print case with the log insert and the log sender detail
                        // statement. Both SenderInfo and Destinations must be present.
                        if (item.SenderInfo != null && item.Destinations != null)
                        {
                            InsertJobStatusItemDetails(deviceId, dbController, item, _queryProvider.InsertJobLogPrintSenderInfo);
                        }
                    }

                    break;
                case JobTypes.SendJobLog:
                    {
                        string queryString = _queryProvider.InsertSendJobLog;
                        var parameters = JobParameterFactory.CreateSendJobLogParams(dbController, deviceId, item);
                        dbController.ExecuteNonQuery(queryString, parameters);

                        // Mirrors the Send case, writing log destination rows when Destinations is
                        // non-null.
                        if (item.Destinations != null)
                        {
                            InsertJobStatusItemDetails(deviceId, dbController, item, _queryProvider.InsertJobLogSendDestination);
                        }
                    }

                    break;
                case JobTypes.StoreJobLog:
                    {
                        string queryString = _queryProvider.InsertStoreJobLog;
                        var parameters = JobParameterFactory.CreateStoreJobLogParams(dbController, deviceId, item);
                        // Mirrors the Store case and writes only the main log row.
                        dbController.ExecuteNonQuery(queryString, parameters);
                    }

                    break;
            }
        }
        // The caller commits only if every item went through. Any exception skips that commit,
        // propagates to the public Update method, and is logged there, which then returns false.
    }

    /// <summary>
    /// Runs the given detail statement once per entry in Destinations. Callers check Destinations
    /// for null before calling, and an empty list writes nothing. For an item with three
    /// destinations this issues three inserts after the item's main row.
    /// </summary>
    private void InsertJobStatusItemDetails(string deviceId, IDbController dbController, JobValueItem jobValueItem, string query)
    {
        foreach (var destination in jobValueItem.Destinations)
        {
            // Parameters are rebuilt for each destination because each row pairs that destination
            // with the device id and the parent item.
            var parameters = JobParameterFactory.CreateDestinationParams(dbController, deviceId, jobValueItem, destination);
            dbController.ExecuteNonQuery(query, parameters);
        }
    }

    #endregion
}
