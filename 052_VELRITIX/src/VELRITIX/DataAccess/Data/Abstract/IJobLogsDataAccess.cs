using VELRITIX.Utility.DomainModel.Jobs;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.Abstract
{
    /// <summary>
    /// Job logs data access.
    /// </summary>
    public interface IJobLogsDataAccess
    {
        /// <summary>
        /// Save print jobs status by device id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier.</param>
        /// <param name="printJobStatusValues">Print jobs status values by device.</param>
        /// <returns>True if operation performed successfully and otherwise false.</returns>
        bool UpdatePrintJobStatus(string deviceId, List<JobValueItem> printJobStatusValues);

        /// <summary>
        /// Save send jobs status by device id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier.</param>
        /// <param name="sendJobStatusValues">Send jobs values by device.</param>
        /// <returns>True if operation performed successfully and otherwise false.</returns>
        bool UpdateSendJobStatus(string deviceId, List<JobValueItem> sendJobStatusValues);

        /// <summary>
        /// Save store jobs status by device id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier.</param>
        /// <param name="storeJobStatusValues">Store jobs values by device.</param>
        /// <returns>True if operation performed successfully and otherwise false.</returns>
        bool UpdateStoreJobStatus(string deviceId, List<JobValueItem> storeJobStatusValues);

        /// <summary>
        /// Save scheduled jobs status by device id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier.</param>
        /// <param name="scheduledJobStatusValues">Scheduled jobs values by device.</param>
        /// <returns>True if operation performed successfully and otherwise false.</returns>
        bool UpdateScheduledJobStatus(string deviceId, List<JobValueItem> scheduledJobStatusValues);

        /// <summary>
        /// Save print job logs by device id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier.</param>
        /// <param name="printJobLogValues">Print job logs values by device.</param>
        /// <returns>True if operation performed successfully and otherwise false.</returns>
        bool UpdatePrintJobLog(string deviceId, List<JobValueItem> printJobLogValues);

        /// <summary>
        /// Save send job logs by device id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier.</param>
        /// <param name="sendJobLogValues">Send job logs values by device.</param>
        /// <returns>True if operation performed successfully and otherwise false.</returns>
        bool UpdateSendJobLog(string deviceId, List<JobValueItem> sendJobLogValues);

        /// <summary>
        /// Save store job logs by device id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier.</param>
        /// <param name="storeJobLogValues">Store job logs values by device.</param>
        /// <returns>True if operation performed successfully and otherwise false.</returns>
        bool UpdateStoreJobLog(string deviceId, List<JobValueItem> storeJobLogValues);

        /// <summary>
        /// Retrieves all print jobs status by device id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier.</param>
        /// <returns>List of print job status result.</returns>
        List<JobValueItem> GetAllPrintJobStatus(string deviceId);

        /// <summary>
        /// Retrieves all send jobs status by device id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier.</param>
        /// <returns>List of send job status result.</returns>
        List<JobValueItem> GetAllSendJobStatus(string deviceId);

        /// <summary>
        /// Retrieves all store jobs status by device id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier.</param>
        /// <returns>List of store job status result.</returns>
        List<JobValueItem> GetAllStoreJobStatus(string deviceId);

        /// <summary>
        /// Retrieves all scheduled jobs status by device id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier.</param>
        /// <returns>List of scheduled job status result.</returns>
        List<JobValueItem> GetAllScheduledJobStatus(string deviceId);

        /// <summary>
        /// Retrieves all print job logs by device id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier.</param>
        /// <returns>List of print job logs result.</returns>
        List<JobValueItem> GetAllPrintJobLog(string deviceId);

        /// <summary>
        /// Retrieves all send job logs by device id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier.</param>
        /// <returns>List of send job logs result.</returns>
        List<JobValueItem> GetAllSendJobLog(string deviceId);
    
        /// <summary>
        /// Retrieves all store job logs by device id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier.</param>
        /// <returns>List of store job logs result.</returns>
        List<JobValueItem> GetAllStoreJobLog(string deviceId);

        /// <summary>
        /// Retrieves print job logs by device id and a max limit.
        /// </summary>
        /// <param name="deviceId">Device unique identifier.</param>
        /// <param name="maxLimit">The max limit of print job logs.</param>
        /// <returns>List of print job logs result.</returns>
        List<JobValueItem> GetPrintJobLogByLimit(string deviceId, int maxLimit);

        /// <summary>
        /// Retrieves send job logs by device id and a max limit.
        /// </summary>
        /// <param name="deviceId">Device unique identifier.</param>
        /// <param name="maxLimit">The max limit of send job logs.</param>
        /// <returns>List of send job logs result.</returns>
        List<JobValueItem> GetSendJobLogByLimit(string deviceId, int maxLimit);
    
        /// <summary>
        /// Retrieves store job logs by device id and a max limit.
        /// </summary>
        /// <param name="deviceId">Device unique identifier.</param>
        /// <param name="maxLimit">The max limit of store job logs.</param>
        /// <returns>List of store job logs result.</returns>
        List<JobValueItem> GetStoreJobLogByLimit(string deviceId, int maxLimit);
    }
}
