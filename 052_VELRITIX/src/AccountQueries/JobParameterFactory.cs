using VELRITIX.Utility.DomainModel.Jobs;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using System;
using System.Data;

namespace AccountQueries;

/// <summary>
/// Helper class for building SQL query parameters.
/// </summary>
internal class JobParameterFactory : BaseDbParamsHelper
{
    /// <summary>
    /// Builds parameters for job status insert operation (Print).
    /// </summary>
    /// <param name="client">Database controller.</param>
    /// <param name="deviceId">Device ID.</param>
    /// <param name="job">Job value item.</param>
    /// <returns>Array of database parameters.</returns>
    internal static IDbDataParameter[] CreatePrintJobStatusParams(IDbController client, string deviceId, JobValueItem job)
    {
        // Each parameter name must match a placeholder in InsertPrintJobStatus. FileName is stored
        // as job_name and CompletedPages as job_printed_pages. DateTime.Parse reads
        // StartTimeString with the current culture and throws before any parameter reaches the
        // database if the string is null or cannot be parsed.
        return new IDbDataParameter[]
        {
            client.CreateParameter("deviceId", deviceId),
            client.CreateParameter("jobNumber", job.Number),
            client.CreateParameter("index", job.Index),
            client.CreateParameter("cancelId", job.CancelID),
            client.CreateParameter("jobStatus", job.Status),
            client.CreateParameter("jobType", job.Type),
            client.CreateParameter("jobName", job.FileName),
            client.CreateParameter("jobUserName", job.UserName),
            client.CreateParameter("jobAccountName", job.AccountName),
            client.CreateParameter("jobStartTime", DateTime.Parse(job.StartTimeString)),
            client.CreateParameter("jobOriginalPages", job.TotalPages),
            client.CreateParameter("jobColor", job.ColorMode),
            client.CreateParameter("jobPrintedPages", job.CompletedPages),
            client.CreateParameter("jobCopies", job.Copies),
            client.CreateParameter("jobCompletedCopies", job.CompletedCopies)
        };
    }

    /// <summary>
    /// Builds parameters for job status insert operation (Send).
    /// </summary>
    /// <param name="client">Database controller.</param>
    /// <param name="deviceId">Device ID.</param>
    /// <param name="job">Job value item.</param>
    /// <returns>Array of database parameters.</returns>
    internal static IDbDataParameter[] CreateSendJobStatusParams(IDbController client, string deviceId, JobValueItem job)
    {
        // Send rows carry no printed page or copy counts, so this is the print status set minus
        // its last three parameters. The order and names must stay in step with
        // InsertSendJobStatus.
        return new IDbDataParameter[]
        {
            client.CreateParameter("deviceId", deviceId),
            client.CreateParameter("jobNumber", job.Number),
            client.CreateParameter("index", job.Index),
            client.CreateParameter("cancelId", job.CancelID),
            client.CreateParameter("jobStatus", job.Status),
            client.CreateParameter("jobType", job.Type),
            client.CreateParameter("jobName", job.FileName),
            client.CreateParameter("jobUserName", job.UserName),
            client.CreateParameter("jobAccountName", job.AccountName),
            client.CreateParameter("jobStartTime", DateTime.Parse(job.StartTimeString)),
            client.CreateParameter("jobOriginalPages", job.TotalPages),
            client.CreateParameter("jobColor", job.ColorMode)
        };
    }

    /// <summary>
    /// Builds parameters for job status insert operation (Store).
    /// </summary>
    /// <param name="client">Database controller.</param>
    /// <param name="deviceId">Device ID.</param>
    /// <param name="job">Job value item.</param>
    /// <returns>Array of database parameters.</returns>
    internal static IDbDataParameter[] CreateStoreJobStatusParams(IDbController client, string deviceId, JobValueItem job)
    {
        // This is the send status set plus BoxType for job_box_type. The start time string is
        // parsed the same way and can throw on bad input.
        return new IDbDataParameter[]
        {
            client.CreateParameter("deviceId", deviceId),
            client.CreateParameter("jobNumber", job.Number),
            client.CreateParameter("index", job.Index),
            client.CreateParameter("cancelId", job.CancelID),
            client.CreateParameter("jobStatus", job.Status),
            client.CreateParameter("jobType", job.Type),
            client.CreateParameter("jobName", job.FileName),
            client.CreateParameter("jobUserName", job.UserName),
            client.CreateParameter("jobAccountName", job.AccountName),
            client.CreateParameter("jobStartTime", DateTime.Parse(job.StartTimeString)),
            client.CreateParameter("jobOriginalPages", job.TotalPages),
            client.CreateParameter("jobColor", job.ColorMode),
            client.CreateParameter("jobBoxType", job.BoxType)
        };
    }

    /// <summary>
    /// Builds parameters for job status schedule insert operation.
    /// </summary>
    /// <param name="client">Database controller.</param>
    /// <param name="deviceId">Device ID.</param>
    /// <param name="job">Job value item.</param>
    /// <returns>Array of database parameters.</returns>
    internal static IDbDataParameter[] CreateScheduledJobStatusParams(IDbController client, string deviceId, JobValueItem job)
    {
        // ScheduledTime is passed as it is, with no parsing, unlike the start times in the other
        // status builders. The scheduled table has no job_original_pages column, so TotalPages is
        // not sent.
        return new IDbDataParameter[]
        {
            client.CreateParameter("deviceId", deviceId),
            client.CreateParameter("jobNumber", job.Number),
            client.CreateParameter("index", job.Index),
            client.CreateParameter("cancelId", job.CancelID),
            client.CreateParameter("jobStatus", job.Status),
            client.CreateParameter("jobType", job.Type),
            client.CreateParameter("jobName", job.FileName),
            client.CreateParameter("jobUserName", job.UserName),
            client.CreateParameter("jobAccountName", job.AccountName),
            client.CreateParameter("jobScheduledTime", job.ScheduledTime),
            client.CreateParameter("jobColor", job.ColorMode)
        };
    }

    /// <summary>
    /// Builds parameters for job log Print insert operation.
    /// </summary>
    /// <param name="client">Database controller.</param>
    /// <param name="deviceId">Device ID.</param>
    /// <param name="job">Job value item.</param>
    /// <returns>Array of database parameters.</returns>
    internal static IDbDataParameter[] CreatePrintJobLogParams(IDbController client, string deviceId, JobValueItem job)
    {
        // Log rows have no index or cancel_id columns, so Index and CancelID are left out here.
        // Both StartTimeString and EndTimeString go through DateTime.Parse, so either one being
        // null or unparsable throws.
        return new IDbDataParameter[]
        {
            client.CreateParameter("deviceId", deviceId),
            client.CreateParameter("jobNumber", job.Number),
            client.CreateParameter("jobStatus", job.Status),
            client.CreateParameter("jobType", job.Type),
            client.CreateParameter("jobName", job.FileName),
            client.CreateParameter("jobUserName", job.UserName),
            client.CreateParameter("jobAccountName", job.AccountName),
            client.CreateParameter("jobStartTime", DateTime.Parse(job.StartTimeString)),
            client.CreateParameter("jobEndTime", DateTime.Parse(job.EndTimeString)),
            client.CreateParameter("jobOriginalPages", job.TotalPages),
            client.CreateParameter("jobColor", job.ColorMode),
            client.CreateParameter("jobPrintedPages", job.CompletedPages),
            client.CreateParameter("jobCopies", job.Copies),
            client.CreateParameter("jobCompletedCopies", job.CompletedCopies)
        };
    }

    /// <summary>
    /// Builds parameters for job log Send insert operation.
    /// </summary>
    /// <param name="client">Database controller.</param>
    /// <param name="deviceId">Device ID.</param>
    /// <param name="job">Job value item.</param>
    /// <returns>Array of database parameters.</returns>
    internal static IDbDataParameter[] CreateSendJobLogParams(IDbController client, string deviceId, JobValueItem job)
    {
        // Like the send status set, but without Index and CancelID and with an extra parsed end
        // time. A null or unparsable EndTimeString throws here.
        return new IDbDataParameter[]
        {
            client.CreateParameter("deviceId", deviceId),
            client.CreateParameter("jobNumber", job.Number),
            client.CreateParameter("jobStatus", job.Status),
            client.CreateParameter("jobType", job.Type),
            client.CreateParameter("jobName", job.FileName),
            client.CreateParameter("jobUserName", job.UserName),
            client.CreateParameter("jobAccountName", job.AccountName),
            client.CreateParameter("jobStartTime", DateTime.Parse(job.StartTimeString)),
            client.CreateParameter("jobEndTime", DateTime.Parse(job.EndTimeString)),
            client.CreateParameter("jobOriginalPages", job.TotalPages),
            client.CreateParameter("jobColor", job.ColorMode)
        };
    }

    /// <summary>
    /// Builds parameters for job log Store insert operation.
    /// </summary>
    /// <param name="client">Database controller.</param>
    /// <param name="deviceId">Device ID.</param>
    /// <param name="job">Job value item.</param>
    /// <returns>Array of database parameters.</returns>
    internal static IDbDataParameter[] CreateStoreJobLogParams(IDbController client, string deviceId, JobValueItem job)
    {
        // Like the store status set, but without Index and CancelID and with the parsed end time.
        // BoxType still maps to job_box_type.
        return new IDbDataParameter[]
        {
            client.CreateParameter("deviceId", deviceId),
            client.CreateParameter("jobNumber", job.Number),
            client.CreateParameter("jobStatus", job.Status),
            client.CreateParameter("jobType", job.Type),
            client.CreateParameter("jobName", job.FileName),
            client.CreateParameter("jobUserName", job.UserName),
            client.CreateParameter("jobAccountName", job.AccountName),
            client.CreateParameter("jobStartTime", DateTime.Parse(job.StartTimeString)),
            client.CreateParameter("jobEndTime", DateTime.Parse(job.EndTimeString)),
            client.CreateParameter("jobOriginalPages", job.TotalPages),
            client.CreateParameter("jobColor", job.ColorMode),
            client.CreateParameter("jobBoxType", job.BoxType)
        };
    }

    /// <summary>
    /// Builds parameters for print sender info insert operation.
    /// </summary>
    /// <param name="client">Database controller.</param>
    /// <param name="deviceId">Device ID.</param>
    /// <param name="job">Job value item.</param>
    /// <param name="destination">Destination value item.</param>
    /// <returns>Array of database parameters.</returns>
    internal static IDbDataParameter[] CreateSenderInfoParams(IDbController client, string deviceId, JobValueItem job, DestinationValueItem destination)
    {
        // Serves both the status and log sender info inserts, which use the same five
        // placeholders. Status and type come from the destination item, not from the job. Only the
        // job's Number is taken from the job, so each row is tied to its job by job_number alone.
        return new IDbDataParameter[]
        {
            client.CreateParameter("deviceId", deviceId),
            client.CreateParameter("jobNumber", job.Number),
            client.CreateParameter("jobStatus", destination.JobResult),
            client.CreateParameter("jobType", destination.Type),
            client.CreateParameter("jobAddress", destination.Destination)
        };
    }

    /// <summary>
    /// Builds parameters for destination insert operation.
    /// </summary>
    /// <param name="client">Database controller.</param>
    /// <param name="deviceId">Device ID.</param>
    /// <param name="job">Job value item.</param>
    /// <param name="destination">Destination value item.</param>
    /// <returns>Array of database parameters.</returns>
    internal static IDbDataParameter[] CreateDestinationParams(IDbController client, string deviceId, JobValueItem job, DestinationValueItem destination)
    {
        // Serves the send status, scheduled status and send log destination inserts, which share
        // these six placeholders. It adds the destination's Port for job_port to the sender info
        // set.
        return new IDbDataParameter[]
        {
            client.CreateParameter("deviceId", deviceId),
            client.CreateParameter("jobNumber", job.Number),
            client.CreateParameter("jobStatus", destination.JobResult),
            client.CreateParameter("jobType", destination.Type),
            client.CreateParameter("jobAddress", destination.Destination),
            client.CreateParameter("jobPort", destination.Port)
        };
    }

    /// <summary>
    /// Builds parameters for job operations using device ID only.
    /// </summary>
    /// <param name="client">Database controller.</param>
    /// <param name="deviceId">Device ID.</param>
    /// <returns>Array of database parameters.</returns>
    internal static IDbDataParameter[] CreateClearByDeviceIdParams(IDbController client, string deviceId)
    {
        // The one @deviceId parameter serves every clear query and every GetAll query, since they
        // filter on device_id alone.
        return new IDbDataParameter[]
        {
            client.CreateParameter("deviceId", deviceId)
        };
    }

    /// <summary>
    /// Builds parameters for job log operations using device ID and a maximum limit.
    /// </summary>
    /// <param name="client">Database controller.</param>
    /// <param name="deviceId">Device ID.</param>
    /// <param name="maxJob">Maximum limit.</param>
    /// <returns>Array of database parameters.</returns>
    internal static IDbDataParameter[] CreateLimitParams(IDbController client, string deviceId, int maxJob)
    {
        // maxJob bounds how many rows FIRST returns after the descending job_number sort. In
        // Firebird a value of 0 returns no rows and a negative value raises an error.
        return new IDbDataParameter[]
        {
            client.CreateParameter("deviceId", deviceId),
            client.CreateParameter("maxlimit", maxJob)
        };
    }

    /// <summary>
    /// Builds a device ID and job number pair for statements keyed on a single job of one device.
    /// </summary>
    internal static IDbDataParameter[] CreateJobNumberParams(IDbController client, string deviceId, int jobNumber)
    {
        return new IDbDataParameter[]
        {
            client.CreateParameter("deviceId", deviceId),
            client.CreateParameter("jobNumber", jobNumber)
        };
    }
}
