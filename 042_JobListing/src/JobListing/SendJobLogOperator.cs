/*
 * Reads send-log entries from the device one field at a time, each read keyed by a message
 * constant and a slot index, and turns raw codes into display strings with the lookup helpers
 * inherited from TypedJobOperator. GetViewJob builds the short list-row view of one slot. GetJob
 * and GetJobByIndex each resolve a slot and pass it to GetJobDetail, which reads the full record
 * including every destination. GetJobByIndex also moves the device's log start index forward when
 * the caller walks past a page boundary. A slot whose job ID reads as zero or less counts as empty
 * and yields null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.Exceptions;
using VELRITIX.AccessDevice.JobController.Operators;
using VELRITIX.AccessDevice.JobController.ValueObjects;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace JobListing;

internal class SendJobLogOperator : TypedJobOperator
{
    /// <summary>
    /// Because the field is static, all instances share one logger, and it is fetched from the IoC
    /// container the first time it is used.
    /// </summary>
    private static readonly Lazy<ILogger<SendJobLogOperator>> lazyLogger = IoC.Instance().GetLazy<ILogger<SendJobLogOperator>>();
    private static ILogger<SendJobLogOperator> Logger => lazyLogger.Value;

    /// <summary>
    /// Passes JobListTypes.SendLog to the base, which fixes the list type used by every lookup and
    /// lock call on this instance.
    /// </summary>
    public SendJobLogOperator(Dictionary<string, string> deviceModelDictionary, JobController.DeviceGenerations devGeneration, string modelName, JobListLockOperator jobListLockOperator, JobRecordOperator jobRecordOperator, bool isRamDiskMode)
    : base(deviceModelDictionary, devGeneration, modelName, JobController.JobListTypes.SendLog, jobListLockOperator, jobRecordOperator, isRamDiskMode)
    {
    }

    /// <summary>
    /// Returns null for an empty slot and otherwise fills only the list-row fields. The raw type
    /// code is kept in type because GetJobStatus needs it along with the result code.
    /// </summary>
    public override JobViewValue GetViewJob(int devIndex)
    {
        JobViewValue job = null;
        int jobNumber = SendGetIntMessage(KM_SEND_JOB_LOG_ID, devIndex);
        Logger.LogInformation("SendJobsLogOp.GetJobView(): jobNumber = {0}", jobNumber);

        if (jobNumber > 0)
        {
            job = new JobViewValue(jobNumber, devIndex, jobListType);
            int type = SendGetIntMessage(KM_SEND_JOB_LOG_TYPE, devIndex);
            job.Type = GetJobType(type);
            Logger.LogInformation("SendJobsLogOp.GetJobView(): job.Type = '{0}'", job.Type);
            job.FileName = SendGetMessage(KM_SEND_JOB_LOG_FILE_NAME, devIndex);
            Logger.LogInformation("SendJobsLogOp.GetJobView(): job.FileName = '{0}'", job.FileName);
            int result = SendGetIntMessage(KM_SEND_JOB_LOG_RESULT, devIndex);
            job.JobStatus = GetJobStatus(result, type);
            Logger.LogInformation("SendJobsLogOp.GetJobView(): result = {0}", result);

            job.UserName = SendGetMessage(KM_SEND_JOB_LOG_USER_NAME, devIndex);
            Logger.LogInformation("SendJobsLogOp.GetJobView(): job.UserName = '{0}'", job.UserName);
        }
        return job;
    }

    public override JobValue GetJob(JobViewValue job)
    {
        // GetJobIndex comes from the base class and yields -1 when the job is not in the list;
        // that becomes JobNotFoundException rather than a read of slot -1.
        int devIndex = GetJobIndex(job);

        if (devIndex == -1)
        {
            throw new JobNotFoundException($"Job {job.Number} not found.");
        }

        return GetJobDetail(devIndex);
    }

    public override JobValue GetJobByIndex(int devIndex)
    {
        // Reads the log's current start index, then maps the caller's running index onto a slot
        // within one page. For example, if SendLogIndexMax were 100 and the start index 0,
        // devIndex 100 equals 0 + 100, so the start index is written as 100 and devIndex becomes
        // 100 - (100 / 100) * 100 = 0; a later devIndex 150 becomes 150 - 100 = 50.
        int pageAfterAcquireNum = SendGetIntMessage(KM_SEND_JOB_LOG_START_INDEX_NUM, 1);
        if (devIndex == pageAfterAcquireNum + JobRecordOperator.SendLogIndexMax)
        {
            SendSetMessage(KM_SEND_JOB_LOG_START_INDEX_NUM, devIndex, 1);
            pageAfterAcquireNum = devIndex;
        }
        // Integer division rounds the start index down to a whole number of pages, so only full
        // pages are subtracted.
        devIndex = devIndex - (pageAfterAcquireNum / JobRecordOperator.SendLogIndexMax) * JobRecordOperator.SendLogIndexMax;
        return GetJobDetail(devIndex);
    }

    private JobValue GetJobDetail(int index)
    {
        JobValue jobInfo = null;
        int jobNumber = SendGetIntMessage(KM_SEND_JOB_LOG_ID, index);
        Logger.LogInformation("SendJobsLogOp.GetJob(): jobNumber = {0}", jobNumber);
        if (jobNumber > 0)
        {
            jobInfo = new JobValue(jobNumber, modelName, jobListType);
            int type = SendGetIntMessage(KM_SEND_JOB_LOG_TYPE, index);
            jobInfo.Type = GetJobType(type);
            Logger.LogInformation("SendJobsLogOp.GetJob(): job.Type = '{0}'", jobInfo.Type);
            jobInfo.FileName = SendGetMessage(KM_SEND_JOB_LOG_FILE_NAME, index);
            Logger.LogInformation("SendJobsLogOp.GetJob(): job.FileName = '{0}'", jobInfo.FileName);
            int result = SendGetIntMessage(KM_SEND_JOB_LOG_RESULT, index);
            jobInfo.JobStatus = GetJobStatus(result, type);
            Logger.LogInformation("SendJobsLogOp.GetJob(): result = {0}", result);
            // WC1 devices report start and end times as text and fill the string properties; other
            // generations report integers.
            if (devGeneration == JobController.DeviceGenerations.WC1)
            {
                jobInfo.StartTimeString = SendGetMessage(KM_SEND_JOB_LOG_START_TIME, index);
                jobInfo.EndTimeString = SendGetMessage(KM_SEND_JOB_LOG_END_TIME, index);
            }
            else
            {
                jobInfo.StartTime = SendGetIntMessage(KM_SEND_JOB_LOG_START_TIME, index);
                jobInfo.EndTime = SendGetIntMessage(KM_SEND_JOB_LOG_END_TIME, index);
            }
            jobInfo.AccountName = SendGetMessage(KM_SEND_JOB_LOG_ACCOUNT_NAME, index);
            Logger.LogInformation("SendJobsLogOp.GetJob(): job.Type = '{0}'", jobInfo.AccountName);
            jobInfo.DestinationsCount = SendGetIntMessage(KM_SEND_JOB_LOG_ADDR_COUNT, index);
            Logger.LogInformation("SendJobsLogOp.GetJob(): job.Type = {0}", jobInfo.DestinationsCount);
            jobInfo.Destinations = new List<DestinationValue>();
            // Destination numbers run from 1 up to and including DestinationsCount.
            for (int i = 1; i <= jobInfo.DestinationsCount; i++)
            {
                DestinationValue dest = new DestinationValue();
                // A null or empty reply skips this destination with no entry added, so
                // Destinations may hold fewer items than DestinationsCount says.
                byte[] destResult = SendGetBytesMessage(KM_SEND_JOB_LOG_SEND_ADDR_INFO, index, i);
                // Destination Type is at index zero, the actual destination is from index 1.
                if (destResult != null && destResult.Length != 0)
                {
                    byte destTypeByte = destResult[0];
                    dest.Type = GetJobType(Convert.ToInt32(destTypeByte));
                    // The copy drops the leading type byte, and the rest is decoded as UTF-8; a
                    // one-byte reply gives an empty destination string.
                    byte[] destValueBytes = new byte[destResult.Length - 1];
                    Array.ConstrainedCopy(destResult, 1, destValueBytes, 0, destValueBytes.Length);
                    dest.Destination = new UTF8Encoding().GetString(destValueBytes);
                    // Result and port are read with the same slot and destination number as the
                    // address.
                    int destRes = SendGetIntMessage(KM_SEND_JOB_LOG_SEND_ADDR_RESULT, index, i);
                    dest.JobResult = GetJobDestinationStatus(destRes);
                    int destPort = SendGetIntMessage(KM_SEND_JOB_LOG_SEND_ADDR_PORT, index, i);
                    dest.Port = GetJobPort(destPort);
                    jobInfo.Destinations.Add(dest);
                }
            }
            jobInfo.CompletedPages = SendGetIntMessage(KM_SEND_JOB_LOG_COMPLETE_PAGE_COUNT, index);
            jobInfo.UserName = SendGetMessage(KM_SEND_JOB_LOG_USER_NAME, index);
            int scanMode = SendGetIntMessage(KM_SEND_JOB_LOG_SCAN_MODE, index);
            jobInfo.ColorMode = GetColorMode(scanMode);
            Logger.LogInformation("SendJobsLogOp.GetJob(): job.Type = '{0}'", jobInfo.ColorMode);
            jobInfo.SenderInfo = SendGetMessage(KM_SEND_JOB_LOG_RCV_DESTINATION, index);
            jobInfo.TotalPages = SendGetIntMessage(KM_SEND_JOB_LOG_MANUSCRIPT_PAGE_COUNT, index);
        }
        return jobInfo;
    }
}
