using System.Collections.Generic;
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.Operators;

namespace JobListing
{
  /// <summary>
  /// Reads job record counts and log indexes from the device.
  /// </summary>
  internal class JobRecordOperator : JobOperator
  {
    // Maximum log indexes for print, send and storage logs
    internal static int PrintLogIndexMax;
    /// <summary>
    /// Static, so these are shared by every controller in the process and reflect whichever device
    /// loaded them last.
    /// </summary>
    internal static int SendLogIndexMax;
    internal static int StorageLogIndexMax;

    /// <summary>
    /// Initializes a new instance of the <see cref="T:JobListing.JobRecordOperator" /> class.
    /// </summary>
    /// <param name="nameToOID">Dictionary of MIB Names and OIDs</param>
    /// <param name="deviceGeneration">Generation of the Device</param>
    public JobRecordOperator(Dictionary<string, string> nameToOID, JobController.DeviceGenerations deviceGeneration)
      : base(nameToOID, deviceGeneration)
    {
    }

    /// <summary>
    /// Sets up job life time numbers.
    /// </summary>
    public void LoadLogIndexMaxima()
    {
      // Get the Maximum Size of the Jobs list
      PrintLogIndexMax = this.SendGetIntMessage(KM_PRINT_JOB_LOG_INDEX_MAX, 1);
      SendLogIndexMax = this.SendGetIntMessage(KM_SEND_JOB_LOG_INDEX_MAX, 1);
      StorageLogIndexMax = this.SendGetIntMessage(KM_STORAGE_JOB_LOG_INDEX_MAX, 1);
    }

    /// <summary>
    /// Sets up existing job records count for different types of jobs.
    /// </summary>
    /// <param name="jobType">The type of job.</param>
    /// <returns>record count</returns>
    public int GetMaxRecordCount(JobController.JobListTypes jobType)
    {
      // Intialize the Max List Size and Record Count
      int curMaxRecordNum = 0;
      // Both values start at 0, so an unknown job type returns 0 without device traffic.
      int recordCount = 0;

      // Process as per the list type being retrived.
      switch (jobType)
      {
        case JobController.JobListTypes.PrintStatus:
          curMaxRecordNum = this.SendGetIntMessage(KM_PRINT_JOB_STATUS_COUNTER_MAX, 1);
          recordCount = this.SendGetIntMessage(KM_PRINT_JOB_STATUS_COUNT, 1);
          break;
        case JobController.JobListTypes.SendStatus:
          curMaxRecordNum = this.SendGetIntMessage(KM_SEND_JOB_STATUS_COUNTER_MAX, 1);
          recordCount = this.SendGetIntMessage(KM_SEND_JOB_STATUS_COUNT, 1);
          break;
        case JobController.JobListTypes.StorageStatus:
          curMaxRecordNum = this.SendGetIntMessage(KM_STORAGE_JOB_STATUS_COUNTER_MAX, 1);
          recordCount = this.SendGetIntMessage(KM_STORAGE_JOB_STATUS_COUNT, 1);
          break;
        case JobController.JobListTypes.PrintLog:
          curMaxRecordNum = this.SendGetIntMessage(KM_PRINT_JOB_LOG_INDEX_MAX, 1);
          // Logs prefer the index maximum and fall back to the counter maximum only when the
          // device returns -1.
          if (curMaxRecordNum == -1)
            curMaxRecordNum = this.SendGetIntMessage(KM_PRINT_JOB_LOG_COUNTER_MAX, 1);
          recordCount = this.SendGetIntMessage(KM_PRINT_JOB_LOG_COUNT, 1);
          break;
        case JobController.JobListTypes.SendLog:
          curMaxRecordNum = this.SendGetIntMessage(KM_SEND_JOB_LOG_INDEX_MAX, 1);
          if (curMaxRecordNum == -1)
            curMaxRecordNum = this.SendGetIntMessage(KM_SEND_JOB_LOG_COUNTER_MAX, 1);
          recordCount = this.SendGetIntMessage(KM_SEND_JOB_LOG_COUNT, 1);
          break;
        case JobController.JobListTypes.StorageLog:
          curMaxRecordNum = this.SendGetIntMessage(KM_STORAGE_JOB_LOG_INDEX_MAX, 1);
          if (curMaxRecordNum == -1)
            curMaxRecordNum = this.SendGetIntMessage(KM_STORAGE_JOB_LOG_COUNTER_MAX, 1);
          recordCount =  this.SendGetIntMessage(KM_STORAGE_JOB_LOG_COUNT, 1);
          break;
        case JobController.JobListTypes.TimerStatus:
          curMaxRecordNum = this.SendGetIntMessage(KM_TIMER_JOB_LIST_COUNTER_MAX, 1);
          recordCount = this.SendGetIntMessage(KM_TIMER_JOB_LIST_COUNT, 1);
          break;
        default:
          break;
      }
      // The count is capped at the maximum. For example a count of 120 with a maximum of 100
      // returns 100. If the maximum read fails with -1 the result is -1.
      if (recordCount > curMaxRecordNum)
      {
        return curMaxRecordNum;
      }
      return recordCount;
    }

    /// <summary>
    /// Get available job records count in the device.
    /// </summary>
    /// <param name="jobType">The type of job</param>
    /// <returns>job records count</returns>
    public int GetRecordCount(JobController.JobListTypes jobType)
    {
      // Unknown types return -1 without a device query, the same value callers treat as
      // unsupported.
      int result = -1;

      switch (jobType)
      {
        case JobController.JobListTypes.PrintStatus:
          result = this.SendGetIntMessage(KM_PRINT_JOB_STATUS_COUNT, 1);
          break;
        case JobController.JobListTypes.SendStatus:
          result = this.SendGetIntMessage(KM_SEND_JOB_STATUS_COUNT, 1);
          break;
        case JobController.JobListTypes.StorageStatus:
          result = this.SendGetIntMessage(KM_STORAGE_JOB_STATUS_COUNT, 1);
          break;
        case JobController.JobListTypes.PrintLog:
          result = this.SendGetIntMessage(KM_PRINT_JOB_LOG_COUNT, 1);
          break;
        case JobController.JobListTypes.SendLog:
          result = this.SendGetIntMessage(KM_SEND_JOB_LOG_COUNT, 1);
          break;
        case JobController.JobListTypes.StorageLog:
          result = this.SendGetIntMessage(KM_STORAGE_JOB_LOG_COUNT, 1);
          break;
        case JobController.JobListTypes.TimerStatus:
          result = this.SendGetIntMessage(KM_TIMER_JOB_LIST_COUNT, 1);
          break;
        default:
          break;
      }
      return result;
    }

    /// <summary>
    /// Sets the log start index to the first record
    /// </summary>
    /// <param name="jobType">The type of job</param>
    /// <returns>the sign whether to succeed or not</returns>
    public bool SetLogStartIndex(JobController.JobListTypes jobType)
    {
      // Only log types have a start index; status types return false without a device query.
      bool result = false;

      switch (jobType)
      {
        case JobController.JobListTypes.PrintLog:
          // The start index is set to 1 so the log is read from its first record.
          result = this.SendSetMessage(KM_PRINT_JOB_LOG_START_INDEX_NUM, 1, 1);
          break;
        case JobController.JobListTypes.SendLog:
          result = this.SendSetMessage(KM_SEND_JOB_LOG_START_INDEX_NUM, 1, 1);
          break;
        case JobController.JobListTypes.StorageLog:
          result = this.SendSetMessage(KM_STORAGE_JOB_LOG_START_INDEX_NUM, 1, 1);
          break;
        default:
          break;
      }
      return result;
    }
  }
}
