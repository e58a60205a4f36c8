/*
 * Reads storage-log entries from the device field by field and turns raw codes into display
 * strings with the inherited lookup helpers. GetViewJob gives the short list-row view of one slot.
 * GetJob and GetJobByIndex each resolve a slot and pass it to GetJobDetail for the full record,
 * which adds times, account, page counts, box type, color mode and sender. GetJobByIndex moves the
 * device's storage-log start index forward when the caller reaches the next page. A job ID of zero
 * or less marks an empty slot and yields null.
 */
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.Exceptions;
using VELRITIX.AccessDevice.JobController.Operators;
using VELRITIX.AccessDevice.JobController.ValueObjects;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;

namespace JobListing;

internal class StorageJobLogOperator : TypedJobOperator
{
    /// <summary>
    /// Static, so one logger, fetched lazily from the IoC container, serves every instance.
    /// </summary>
    private static readonly Lazy<ILogger<StorageJobLogOperator>> lazyLogger = IoC.Instance().GetLazy<ILogger<StorageJobLogOperator>>();
    private static ILogger<StorageJobLogOperator> Logger => lazyLogger.Value;

    /// <summary>
    /// Passes JobListTypes.StorageLog, so lookups and locks use the storage log tables.
    /// </summary>
    public StorageJobLogOperator(Dictionary<string, string> deviceModelDictionary, JobController.DeviceGenerations devGeneration, string modelName, JobListLockOperator jobListLockOperator, JobRecordOperator jobRecordOperator, bool isRamDiskMode)
        : base(deviceModelDictionary, devGeneration, modelName, JobController.JobListTypes.StorageLog, jobListLockOperator, jobRecordOperator, isRamDiskMode)
    {
    }

    public override JobViewValue GetViewJob(int devIndex)
    {
        JobViewValue job = null;
        int jobNumber = SendGetIntMessage(KM_STORAGE_JOB_LOG_ID, devIndex);
        if (jobNumber > 0)
        {
            // The raw type code is held in type so GetJobStatus can read the result code for that
            // job type.
            job = new JobViewValue(jobNumber, devIndex, jobListType);
            int type = SendGetIntMessage(KM_STORAGE_JOB_LOG_TYPE, devIndex);
            job.Type = GetJobType(type);
            job.FileName = SendGetMessage(KM_STORAGE_JOB_LOG_FILE_NAME, devIndex);
            int result = SendGetIntMessage(KM_STORAGE_JOB_LOG_RESULT, devIndex);
            job.JobStatus = GetJobStatus(result, type);
            job.UserName = SendGetMessage(KM_STORAGE_JOB_LOG_USER_NAME, devIndex);
        }
        return job;
    }

    public override JobValue GetJob(JobViewValue job)
    {
        // A -1 index from the base lookup means the job is absent and ends in
        // JobNotFoundException.
        int devIndex = GetJobIndex(job);
        if (devIndex == -1)
        {
            throw new JobNotFoundException($"Job {job.Number} not found.");
        }
        return GetJobDetail(devIndex);
    }

    public override JobValue GetJobByIndex(int devIndex)
    {
        // Uses the same paging as the send log, but bounded by StorageLogIndexMax. When devIndex
        // equals the start index plus that maximum, the start index moves to devIndex; then
        // devIndex is reduced by the start index rounded down to whole pages. For example, with a
        // maximum of 50 and a start index of 50, devIndex 75 becomes 75 - 50 = 25.
        int pageAfterAcquireNum = SendGetIntMessage(KM_STORAGE_JOB_LOG_START_INDEX_NUM, 1);
        if (devIndex == pageAfterAcquireNum + JobRecordOperator.StorageLogIndexMax)
        {
            SendSetMessage(KM_STORAGE_JOB_LOG_START_INDEX_NUM, devIndex, 1);
            pageAfterAcquireNum = devIndex;
        }
        devIndex = devIndex - (pageAfterAcquireNum / JobRecordOperator.StorageLogIndexMax) * JobRecordOperator.StorageLogIndexMax;
        return GetJobDetail(devIndex);
    }

    private JobValue GetJobDetail(int index)
    {
        JobValue jobInfo = null;
        int jobNumber = SendGetIntMessage(KM_STORAGE_JOB_LOG_ID, index);
        Logger.LogInformation("StoreJobsLogOp.GetJob(): jobNumber = {0}", jobNumber);
        if (jobNumber > 0)
        {
            jobInfo = new JobValue(jobNumber, modelName, jobListType);
            int type = SendGetIntMessage(KM_STORAGE_JOB_LOG_TYPE, index);
            jobInfo.Type = GetJobType(type);
            jobInfo.FileName = SendGetMessage(KM_STORAGE_JOB_LOG_FILE_NAME, index);
            int result = SendGetIntMessage(KM_STORAGE_JOB_LOG_RESULT, index);
            jobInfo.JobStatus = GetJobStatus(result, type);
            // WC1 devices give times as text; other generations give integers, which go into the
            // numeric properties.
            if (devGeneration == JobController.DeviceGenerations.WC1)
            {
                jobInfo.StartTimeString = SendGetMessage(KM_STORAGE_JOB_LOG_START_TIME, index);
                jobInfo.EndTimeString = SendGetMessage(KM_STORAGE_JOB_LOG_END_TIME, index);
            }
            else
            {
                jobInfo.StartTime = SendGetIntMessage(KM_STORAGE_JOB_LOG_START_TIME, index);
                jobInfo.EndTime = SendGetIntMessage(KM_STORAGE_JOB_LOG_END_TIME, index);
            }
            jobInfo.AccountName = SendGetMessage(KM_STORAGE_JOB_LOG_ACCOUNT_NAME, index);
            jobInfo.CompletedPages = SendGetIntMessage(KM_STORAGE_JOB_LOG_PAGE_COUNT, index);
            // Box type and scan mode arrive as codes and are mapped through the model's lookup
            // tables.
            int boxType = SendGetIntMessage(KM_STORAGE_JOB_LOG_BOX_TYPE, index);
            jobInfo.BoxType = GetBoxType(boxType);
            jobInfo.UserName = SendGetMessage(KM_STORAGE_JOB_LOG_USER_NAME, index);
            int scanMode = SendGetIntMessage(KM_STORAGE_JOB_SCAN_MODE, index);
            jobInfo.ColorMode = GetColorMode(scanMode);
            jobInfo.SenderInfo = SendGetMessage(KM_STORAGE_JOB_LOG_RCV_DESTINATION, index);
            Logger.LogInformation("StoreJobsLogOp.GetJob(): job.SenderInfo = {0}", jobInfo.SenderInfo);
            jobInfo.TotalPages = SendGetIntMessage(KM_STORAGE_JOB_LOG_MANUSCRIPT_PAGE_COUNT, index);
        }
        return jobInfo;

    }
}
