/*
 * Provides the shared base for operators that each read one kind of job list from the device.
 * Subclasses supply the three reads (list row, full job, job by index), while this class maps raw
 * device codes to display strings through the model's lookup tables, chosen by model name and list
 * type. Each lookup falls back to the table's -1 entry for an unknown code. Lock, record-count and
 * log-start calls are passed on to the injected lock and record operators with this instance's
 * list type.
 */
using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.ModelHandling;
using VELRITIX.AccessDevice.JobController.Operators;
using VELRITIX.AccessDevice.JobController.ValueObjects;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace JobListing;

internal abstract class TypedJobOperator : JobOperator, ITypedJobOperator
{
    /// <summary>
    /// Static and lazily resolved, so the container is asked for the logger only on the first log
    /// call.
    /// </summary>
    private static readonly Lazy<ILogger<TypedJobOperator>> lazyLogger = IoC.Instance().GetLazy<ILogger<TypedJobOperator>>();
    private static ILogger<TypedJobOperator> Logger => lazyLogger.Value;
    /// <summary>
    /// Key of the fallback entry that each lookup table must hold for codes it does not know.
    /// </summary>
    private readonly int UNKNOWN_JOB_TYPE_ID = -1;
    protected string modelName;
    protected JobController.JobListTypes jobListType;
    /// <summary>
    /// Supplies the code-to-text tables for every lookup method below.
    /// </summary>
    private JobModelGroupHandler jobTypeModelHandler;

    private readonly JobListLockOperator jobListLockOperator;
    private readonly JobRecordOperator jobRecordOperator;
    private readonly bool isRamDiskMode;

    public abstract JobViewValue GetViewJob(int devIndex);

    public abstract JobValue GetJob(JobViewValue job);

    public abstract JobValue GetJobByIndex(int devIndex);

    /// <summary>
    /// The interface's log read maps straight onto the subclass's GetJobByIndex, so the paging
    /// rules live in each subclass.
    /// </summary>
    JobValue ITypedJobOperator.GetJobLog(int index) => GetJobByIndex(index);

    /// <summary>
    /// Unlocking goes through CanPrintJobs, which clears the list lock for this list type.
    /// </summary>
    bool ITypedJobOperator.UnlockTable() => CanPrintJobs();

    public string GetJobType(int key)
    {
        Logger.LogInformation("TypedJobOperator.GetJobType(): Key = {0}", key);
        Logger.LogInformation("TypedJobOperator.GetJobType(): modelName = {0}", modelName);
        Logger.LogInformation("TypedJobOperator.GetJobType(): jobType = {0}", jobListType);
        // The table is fetched on each call by model name and list type. A key of -1 that is in
        // the table is returned but logged as an error. Any absent key returns the -1 entry, which
        // must exist, or the indexer throws KeyNotFoundException.
        Dictionary<int, string> jobTypes = jobTypeModelHandler.GetJobTypes(modelName, jobListType);
        if (jobTypes.ContainsKey(key))
        {
            if (key == -1)
            {
                Logger.LogError("TypedJobOperator.GetJobType(): Unknown Key = {0}", key);
            }
            return jobTypes[key];
        }
        else
        {
            Logger.LogError("TypedJobOperator.GetJobType(): Unknown Key = {0}", key);
            return jobTypes[UNKNOWN_JOB_TYPE_ID];
        }
    }

    public string GetColorMode(int key)
    {
        Logger.LogInformation("TypedJobOperator.GetColorMode(): Key = {0}", key);
        Logger.LogInformation("TypedJobOperator.GetColorMode(): modelName = {0}", modelName);
        Logger.LogInformation("TypedJobOperator.GetColorMode(): jobType = {0}", jobListType);
        // Color tables are chosen by model and list type, with the same -1 fallback as GetJobType.
        Dictionary<int, string> colorModes = jobTypeModelHandler.GetJobColors(modelName, jobListType);
        if (colorModes.ContainsKey(key))
        {
            if (key == -1)
            {
                Logger.LogError("TypedJobOperator.GetColorMode(): Unknown Key = {0}", key);
            }
            return colorModes[key];
        }
        else
        {
            Logger.LogError("TypedJobOperator.GetColorMode(): Unknown Key = {0}", key);
            return colorModes[UNKNOWN_JOB_TYPE_ID];
        }
    }

    public string GetBoxType(int key)
    {
        Logger.LogInformation("TypedJobOperator.GetBoxType(): Key = {0}", key);
        Logger.LogInformation("TypedJobOperator.GetBoxType(): modelName = {0}", modelName);
        Logger.LogInformation("TypedJobOperator.GetBoxType(): jobType = {0}", jobListType);
        // Box types depend only on the model, not the list type.
        Dictionary<int, string> boxTypes = jobTypeModelHandler.GetJobBoxType(modelName);
        if (boxTypes.ContainsKey(key))
        {
            if (key == -1)
            {
                Logger.LogError("TypedJobOperator.GetBoxType(): Unknown Key = {0}", key);
            }
            return boxTypes[key];
        }
        else
        {
            Logger.LogError("TypedJobOperator.GetBoxType(): Unknown Key = {0}", key);
            return boxTypes[UNKNOWN_JOB_TYPE_ID];
        }
    }

    public string GetJobStatus(int key, int jobType)
    {
        Logger.LogInformation("TypedJobOperator.GetJobStatus(): Key = {0}", key);
        Logger.LogInformation("TypedJobOperator.GetJobStatus(): modelName = {0}", modelName);
        Logger.LogInformation("TypedJobOperator.GetJobStatus(): jobType = {0}", jobListType);
        Logger.LogInformation("TypedJobOperator.GetJobStatus(): isRamDiskMode = {0}", isRamDiskMode);
        Dictionary<int, string> jobStatuses = jobTypeModelHandler.GetJobStatuses(modelName, jobListType);
        // Codes inside four bands, each one hundred wide, collapse to the band's base before
        // lookup: 20157 becomes 20100 and 60312 becomes 60300. Codes outside the bands are looked
        // up unchanged.
        int statusKey = key;
        if (key >= 20100 && key <= 20199)
        {
            statusKey = 20100;
        }
        else if (key >= 50100 && key <= 50199)
        {
            statusKey = 50100;
        }
        else if (key >= 50200 && key <= 50299)
        {
            statusKey = 50200;
        }
        else if (key >= 60300 && key <= 60399)
        {
            statusKey = 60300;
        }
        if (jobStatuses.ContainsKey(statusKey))
        {
            if (statusKey == -1)
            {
                Logger.LogError("TypedJobOperator.GetJobStatus(): Unknown Key = {0}", key);
                Logger.LogError("TypedJobOperator.GetJobStatus(): Unknown code = {0}", statusKey);
            }
            // This is checked only after the key is found in the table: on the send status list,
            // job type 11 with status 5 returns fixed text instead of the table entry.
            if (jobListType == JobController.JobListTypes.SendStatus && jobType == 11 && statusKey == 5)  //This is for Send Job Status - Waiting for a report
            {
                return "Waiting for a report";
            }
            // In RAM-disk mode, status 50100 returns the same fixed text, and that includes any
            // code from 50100 to 50199 collapsed above.
            if (statusKey == 50100 && isRamDiskMode)  //This is for Print Job Status - Waiting for a report
            {
                return "Waiting for a report";
            }
            return jobStatuses[statusKey];
        }
        else
        {
            Logger.LogError("TypedJobOperator.GetJobStatus(): Unknown Key = {0}", key);
            Logger.LogError("TypedJobOperator.GetJobStatus(): Unknown code = {0}", statusKey);
            // Unknown codes use the -1 entry, and both the raw and the collapsed code are logged.
            return jobStatuses[UNKNOWN_JOB_TYPE_ID];
        }
    }

    public string GetJobDestinationStatus(int key)
    {
        Logger.LogInformation("TypedJobOperator.GetJobDestinationStatus(): Key = {0}", key);
        Logger.LogInformation("TypedJobOperator.GetJobDestinationStatus(): modelName = {0}", modelName);
        Logger.LogInformation("TypedJobOperator.GetJobDestinationStatus(): jobType = {0}", jobListType);



        // Destination result tables are chosen by model and list type, with the same -1 fallback.
        Dictionary<int, string> jobDestinationStatuses = jobTypeModelHandler.GetJobDestinationStatuses(modelName, jobListType);
        if (jobDestinationStatuses.ContainsKey(key))
        {
            if (key == -1)
            {
                Logger.LogError("TypedJobOperator.GetJobDestinationStatus(): Unknown Key = {0}", key);
            }
            return jobDestinationStatuses[key];
        }
        else
        {
            Logger.LogError("TypedJobOperator.GetJobDestinationStatus(): Unknown Key = {0}", key);
            return jobDestinationStatuses[UNKNOWN_JOB_TYPE_ID];
        }
    }

    public string GetJobPort(int key)
    {
        Logger.LogInformation("TypedJobOperator.GetJobPort(): Key = {0}", key);
        Logger.LogInformation("TypedJobOperator.GetJobPort(): modelName = {0}", modelName);
        Logger.LogInformation("TypedJobOperator.GetJobPort(): jobType = {0}", jobListType);

        // Port tables depend only on the model.
        Dictionary<int, string> jobPorts = jobTypeModelHandler.GetJobPorts(modelName);

        if (jobPorts.ContainsKey(key))
        {
            if (key == -1)
            {
                Logger.LogError("TypedJobOperator.GetJobPort(): Unknown Key = {0}", key);
            }
            return jobPorts[key];
        }
        else
        {
            Logger.LogError("TypedJobOperator.GetJobPort(): Unknown Key = {0}", key);
            return jobPorts[UNKNOWN_JOB_TYPE_ID];
        }
    }

    /// <summary>
    /// Stores the model name and list type that every lookup and lock call uses, and keeps the lock
    /// and record operators for the forwarding methods below.
    /// </summary>
    public TypedJobOperator(Dictionary<string, string> deviceModelDictionary, JobController.DeviceGenerations devGeneration, string modelName, JobController.JobListTypes jobListType, JobListLockOperator jobListLockOperator, JobRecordOperator jobRecordOperator, bool isRamDiskMode) : base(deviceModelDictionary, devGeneration)
    {
        this.modelName = modelName;
        this.jobListType = jobListType;
        this.jobTypeModelHandler = ModelHandler.GetModelHandler().JobGroupModelHandler;
        this.jobListLockOperator = jobListLockOperator;
        this.jobRecordOperator = jobRecordOperator;
        this.isRamDiskMode = isRamDiskMode;
    }

    public bool LockTable()
    {
        // Passed to the lock operator for this list type, and its flag is returned unchanged.
        return jobListLockOperator.SetLock(jobListType);
    }

    public bool CanPrintJobs()
    {
        // Returns whatever ClearLock reports for this list type; ITypedJobOperator.UnlockTable
        // also lands here.
        return jobListLockOperator.ClearLock(jobListType);
    }

    public bool CheckIsTableLocked()
    {
        return jobListLockOperator.IsListLocked(jobListType);
    }

    public int GetRecordsCount()
    {
        // Uses GetMaxRecordCount, while GetAvailableRecordsCount below uses GetRecordCount.
        return jobRecordOperator.GetMaxRecordCount(jobListType);
    }

    public int GetAvailableRecordsCount()
    {
        return jobRecordOperator.GetRecordCount(jobListType);
    }

    public bool SetInitalStateAfterLogging()
    {
        // Calls SetLogStartIndex for this list type and returns its result.
        return jobRecordOperator.SetLogStartIndex(jobListType);
    }
}
