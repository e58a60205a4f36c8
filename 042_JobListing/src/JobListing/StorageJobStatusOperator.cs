/*
 * Reads the storage job status list from the device slot by slot and maps raw codes to display
 * strings with the inherited lookup helpers. GetViewJob builds a list-row view, and GetJob builds
 * the full record after finding the job's slot; both also read the cancel ID. This list has no
 * paging, and GetJobByIndex always throws JobControllerException.
 */
using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.Exceptions;
using VELRITIX.AccessDevice.JobController.ValueObjects;

namespace JobListing;

/// <summary>
/// GET JOB STATUS OPERATORS
/// </summary>
internal class StorageJobStatusOperator : TypedJobOperator
{
    /// <summary>
    /// Passes JobListTypes.StorageStatus, so lookups and locks use the storage status tables.
    /// </summary>
    public StorageJobStatusOperator(Dictionary<string, string> deviceModelDictionary, JobController.DeviceGenerations devGeneration, string modelName, JobListLockOperator jobListLockOperator, JobRecordOperator jobRecordOperator, bool isRamDiskMode)
        : base(deviceModelDictionary, devGeneration, modelName, JobController.JobListTypes.StorageStatus, jobListLockOperator, jobRecordOperator, isRamDiskMode)
    {
    }

    public override JobViewValue GetViewJob(int devIndex)
    {
        JobViewValue job = null;

        // An ID of zero or less marks an empty slot, and the method then returns null.
        int storageJobID = SendGetIntMessage(KM_STORAGE_JOB_STATUS_ID, devIndex);
        if (storageJobID > 0)
        {
            job = new JobViewValue(storageJobID, devIndex, jobListType);
            // CancelID is read here alongside the job number; the log operators above do not read
            // it.
            job.CancelID = SendGetIntMessage(KM_STORAGE_JOB_STATUS_CANCEL_ID, devIndex);
            int type = SendGetIntMessage(KM_STORAGE_JOB_STATUS_TYPE, devIndex);
            job.Type = GetJobType(type);
            job.FileName = SendGetMessage(KM_STORAGE_JOB_STATUS_FILE_NAME, devIndex);
            int result = SendGetIntMessage(KM_STORAGE_JOB_STATUS_CONDITION, devIndex);
            job.JobStatus = GetJobStatus(result, type);
            // WC1 devices give the start time as text and other generations as an integer; no end
            // time is read here.
            if (devGeneration == JobController.DeviceGenerations.WC1)
            {
                job.StartTimeString = SendGetMessage(KM_STORAGE_JOB_STATUS_START_TIME, devIndex);
            }
            else
            {
                job.StartTime = SendGetIntMessage(KM_STORAGE_JOB_STATUS_START_TIME, devIndex);
            }
            job.UserName = SendGetMessage(KM_STORAGE_JOB_STATUS_USER_NAME, devIndex);
        }
        return job;
    }

    public override JobValue GetJob(JobViewValue job)
    {
        JobValue storedJob = null;
        // The base class returns -1 when the job is missing, which becomes JobNotFoundException.
        int storageJobIndex = GetJobIndex(job);
        if (storageJobIndex == -1)
        {
            throw new JobNotFoundException($"Job {job.Number} not found.");
        }
        else
        {
            int storageJobNum = SendGetIntMessage(KM_STORAGE_JOB_STATUS_ID, storageJobIndex);
            // A slot whose ID reads as zero or less leaves storedJob null, so a job that was found
            // can still return null.
            if (storageJobNum > 0)
            {
                storedJob = new JobValue(storageJobNum, modelName, jobListType);
                storedJob.CancelID = SendGetIntMessage(KM_STORAGE_JOB_STATUS_CANCEL_ID, storageJobIndex);
                int type = SendGetIntMessage(KM_STORAGE_JOB_STATUS_TYPE, storageJobIndex);
                storedJob.Type = GetJobType(type);
                storedJob.FileName = SendGetMessage(KM_STORAGE_JOB_STATUS_FILE_NAME, storageJobIndex);
                int result = SendGetIntMessage(KM_STORAGE_JOB_STATUS_CONDITION, storageJobIndex);
                storedJob.JobStatus = GetJobStatus(result, type);
                if (devGeneration == JobController.DeviceGenerations.WC1)
                {
                    storedJob.StartTimeString = SendGetMessage(KM_STORAGE_JOB_STATUS_START_TIME, storageJobIndex);
                }
                else
                {
                    storedJob.StartTime = SendGetIntMessage(KM_STORAGE_JOB_STATUS_START_TIME, storageJobIndex);
                }
                // Beyond the list-row fields, the full record adds account, page counts, box type,
                // color mode and sender.
                storedJob.AccountName = SendGetMessage(KM_STORAGE_JOB_STATUS_ACCOUNT_NAME, storageJobIndex);
                storedJob.CompletedPages = SendGetIntMessage(KM_STORAGE_JOB_STATUS_PAGE_COUNT, storageJobIndex);
                int boxType = SendGetIntMessage(KM_STORAGE_JOB_STATUS_BOX_TYPE, storageJobIndex);
                storedJob.BoxType = GetBoxType(boxType);
                storedJob.UserName = SendGetMessage(KM_STORAGE_JOB_STATUS_USER_NAME, storageJobIndex);
                int scanMode = SendGetIntMessage(KM_STORAGE_JOB_STATUS_SCAN_MODE, storageJobIndex);
                storedJob.ColorMode = GetColorMode(scanMode);
                storedJob.SenderInfo = SendGetMessage(KM_STORAGE_JOB_STATUS_RCV_DESTINATION, storageJobIndex);
                storedJob.TotalPages = SendGetIntMessage(KM_STORAGE_JOB_STATUS_MANUSCRIPT_PAGE_COUNT, storageJobIndex);
            }
        }
        return storedJob;
    }

    public override JobValue GetJobByIndex(int devIndex)
    {
        // This list has no index-based reads, so callers that reach it through
        // ITypedJobOperator.GetJobLog get this exception.
        throw new JobControllerException("Invalid job type. Job logs are available for Print, Send or Storage.");
    }
}
