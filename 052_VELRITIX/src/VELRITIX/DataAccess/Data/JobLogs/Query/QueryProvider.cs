using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.JobLogs.Query;

/// <summary>
/// Provides SQL queries for job log operations.
/// </summary>
public abstract class QueryProvider : IQueryProviderType
{
    #region JobStatus Queries

    /// <summary>
    /// Gets the SQL query to clear all print job statuses by device ID.
    /// </summary>
    public abstract string ClearPrintJobStatusByDeviceId { get; }

    /// <summary>
    /// Gets the SQL query to clear all send job statuses by device ID.
    /// </summary>
    public abstract string ClearSendJobStatusByDeviceId { get; }

    /// <summary>
    /// Gets the SQL query to clear all store job statuses by device ID.
    /// </summary>
    public abstract string ClearStoreJobStatusByDeviceId { get; }

    /// <summary>
    /// Gets the SQL query to clear all scheduled job statuses by device ID.
    /// </summary>
    public abstract string ClearScheduledJobStatusByDeviceId { get; }

    /// <summary>
    /// Gets the SQL query to insert a print job status.
    /// </summary>
    public abstract string InsertPrintJobStatus { get; }

    /// <summary>
    /// Gets the SQL query to insert a send job status.
    /// </summary>
    public abstract string InsertSendJobStatus { get; }

    /// <summary>
    /// Gets the SQL query to insert a store job status.
    /// </summary>
    public abstract string InsertStoreJobStatus { get; }

    /// <summary>
    /// Gets the SQL query to insert a scheduled job status.
    /// </summary>
    public abstract string InsertScheduledJobStatus { get; }

    /// <summary>
    /// Gets the SQL query to get all print job statuses for a device.
    /// </summary>
    public abstract string GetAllPrintJobStatus { get; }

    /// <summary>
    /// Gets the SQL query to get all send job statuses for a device.
    /// </summary>
    public abstract string GetAllSendJobStatus { get; }

    /// <summary>
    /// Gets the SQL query to get all store job statuses for a device.
    /// </summary>
    public abstract string GetAllStoreJobStatus { get; }

    /// <summary>
    /// Gets the SQL query to get all scheduled job statuses for a device.
    /// </summary>
    public abstract string GetAllScheduledJobStatus { get; }

    /// <summary>
    /// Gets the SQL query to get print job logs by limit and device ID.
    /// </summary>
    public abstract string GetPrintJobLogByLimit { get; }

    /// <summary>
    /// Gets the SQL query to get send job logs by limit and device ID.
    /// </summary>
    public abstract string GetSendJobLogByLimit { get; }

    /// <summary>
    /// Gets the SQL query to get store job logs by limit and device ID.
    /// </summary>
    public abstract string GetStoreJobLogByLimit { get; }

    /// <summary>
    /// Gets the SQL query to insert print job status sender info.
    /// </summary>
    public abstract string InsertJobStatusPrintSenderInfo { get; }

    /// <summary>
    /// Gets the SQL query to insert send job status destination.
    /// </summary>
    public abstract string InsertJobStatusSendDestination { get; }

    /// <summary>
    /// Gets the SQL query to insert scheduled job status destination.
    /// </summary>
    public abstract string InsertJobStatusScheduledDestination { get; }

    #endregion

    #region JobLog Queries

    /// <summary>
    /// Gets the SQL query to clear all print job logs by device ID.
    /// </summary>
    public abstract string ClearPrintJobLogByDeviceId { get; }

    /// <summary>
    /// Gets the SQL query to clear all send job logs by device ID.
    /// </summary>
    public abstract string ClearSendJobLogByDeviceId { get; }

    /// <summary>
    /// Gets the SQL query to clear all store job logs by device ID.
    /// </summary>
    public abstract string ClearStoreJobLogByDeviceId { get; }

    /// <summary>
    /// Gets the SQL query to insert a print job log.
    /// </summary>
    public abstract string InsertPrintJobLog { get; }

    /// <summary>
    /// Gets the SQL query to insert a send job log.
    /// </summary>
    public abstract string InsertSendJobLog { get; }

    /// <summary>
    /// Gets the SQL query to insert a store job log.
    /// </summary>
    public abstract string InsertStoreJobLog { get; }

    /// <summary>
    /// Gets the SQL query to get all print job logs for a device.
    /// </summary>
    public abstract string GetAllPrintJobLog { get; }

    /// <summary>
    /// Gets the SQL query to get all send job logs for a device.
    /// </summary>
    public abstract string GetAllSendJobLog { get; }

    /// <summary>
    /// Gets the SQL query to get all store job logs for a device.
    /// </summary>
    public abstract string GetAllStoreJobLog { get; }

    /// <summary>
    /// Gets the SQL query to insert print job log sender info.
    /// </summary>
    public abstract string InsertJobLogPrintSenderInfo { get; }

    /// <summary>
    /// Gets the SQL query to insert send job log destination.
    /// </summary>
    public abstract string InsertJobLogSendDestination { get; }

    #endregion
}
