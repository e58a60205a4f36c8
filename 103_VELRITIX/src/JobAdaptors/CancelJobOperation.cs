/*
 * Parses a JSON cancel request, checks that its numeric job type names a known job list, and
 * cancels the selected entries of that list through the job controller inherited from BaseAdaptor.
 * Each selected view index is looked up with GetViewJob and its CancelID is collected, so the
 * device receives cancel ids rather than the indexes the caller sent. Lock conflicts and job
 * controller errors become failed results with retries suppressed. The result is Success only when
 * the cancel call succeeded and every selected job was found.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.DeviceCommunicationInterface;
using VELRITIX.AccessDevice.DeviceController.SoapXmlWrappers;
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.Exceptions;
using VELRITIX.AccessDevice.JobController.ValueObjects;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Jobs;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JobAdaptors
{
    /// <summary>
    /// Cancels the selected jobs in one device job list. The list is locked for the duration of the
    /// cancel and always unlocked afterwards when this call took the lock.
    /// </summary>
    internal class CancelJobOperation : BaseAdaptor
    {
        /// <summary>
        /// Resolved from the IoC container when the adaptor is constructed; the device data access
        /// below is resolved only on the first read of DeviceDataAccess.
        /// </summary>
        private readonly ILogger<CancelJobOperation> _logger = IoC.Instance().Get<ILogger<CancelJobOperation>>();
        private readonly Lazy<IDeviceDataAccess> _deviceDataAccessLazy = IoC.Instance().GetLazy<IDeviceDataAccess>();
        protected IDeviceDataAccess DeviceDataAccess => _deviceDataAccessLazy.Value;

        /// <summary>
        /// Holds no state of its own: jobController, ReportProgress and the device parameters used
        /// by Execute all come from BaseAdaptor.
        /// </summary>
        public CancelJobOperation(string ip, DeviceAdaptorParams deviceAdaptorParams, IJobController jobController, IDeviceController deviceController, IJobLogsDataAccess jobLogsDataAccess, Action<OperationProgressState> updateProgress) : base(ip, deviceAdaptorParams, jobController, deviceController, jobLogsDataAccess, updateProgress)
        {
        }

        /// <summary>
        /// Every path returns a result instead of throwing. A payload that cannot be parsed, or any
        /// other exception outside the inner try, ends in the outer catch as a plain failure with
        /// no status detail.
        /// </summary>
        public override OperationExecutionResult Execute(string jsonPayload)
        {
            try
            {
                CancelJobRequest cancelJobRequest = JsonHelpers.CreateFromJsonString<CancelJobRequest>(jsonPayload);
                bool isSuccessfulCancel = false;
                bool isSelectedJobsNotExist = false;

                // A job type that is not a defined JobListTypes value skips locking and cancelling
                // entirely, so the method falls through to the failure results at the end with
                // both flags still false.
                if (Enum.IsDefined(typeof(JobController.JobListTypes), cancelJobRequest.JobType))
                {
                    JobController.JobListTypes forcedJobListType = ((JobController.JobListTypes)cancelJobRequest.JobType);
                    // Set only after LockTable succeeds, so the finally block never releases a
                    // list this call did not lock.
                    bool isTableLocked = false;

                    try
                    {
                        // Check for table
                        if (!jobController.CheckIsTableLocked(forcedJobListType))
                        {
                            // A failed lock is reported the same way as a list already locked
                            // elsewhere: a JobAccessException, which the first catch maps to
                            // PortConflict.
                            if (jobController.LockTable(forcedJobListType))
                            {
                                isTableLocked = true;
                                List<int> indexes = new List<int>();
                                // An empty list is raised as JobNotFoundException; the lock taken
                                // above is still released by the finally block.
                                if (jobController.GetRecordsCount(forcedJobListType) > 0)
                                {
                                    foreach (var jobInfo in cancelJobRequest.SelectedJobs)
                                    {
                                        // Indexes that GetViewJob cannot resolve give null. They
                                        // are not cancelled, but they mark the whole request as
                                        // not fully successful.
                                        JobViewValue jobViewValue = jobController.GetViewJob(forcedJobListType, jobInfo.Index);
                                        if (jobViewValue != null)
                                        {
                                            indexes.Add(jobViewValue.CancelID);
                                        }
                                        else
                                        {
                                            //Selected cannot be cancelled
                                            isSelectedJobsNotExist = true;
                                        }
                                    }

                                    // Example: three jobs selected and two resolved. CancelJob is
                                    // still called with the two cancel ids, and even if it returns
                                    // true the method later reports
                                    // UnableToCancelOneOrMoreSelectedJobs because one selection
                                    // was missing.
                                    if (indexes.Count > 0)
                                    {
                                        //atleas 1 job belongs to the above list
                                        isSuccessfulCancel = jobController.CancelJob(forcedJobListType, indexes);
                                    }
                                    else
                                    {
                                        _logger.LogDebug($"CancelJobs(): Job type {forcedJobListType}: Selected jobs does not exist.");
                                        // Returning from inside the try still runs the finally
                                        // block, so the list is unlocked before this failure is
                                        // returned.
                                        return new() { Status = OperationExecutionStatus.Failed, StatusInfo = OperationStatusInfo.JobsNotExistInJobListError, IgnoreRetrySettings = true };
                                    }
                                }
                                else
                                {
                                    _logger.LogError($"CancelJobs(): Job type {forcedJobListType}: No records found.");
                                    throw new JobNotFoundException("No records found");
                                }
                            }
                            else
                            {
                                _logger.LogDebug($"CancelJobs(): Jobtype {forcedJobListType} cannot be locked by user");
                                throw new JobAccessException();
                            }
                        }
                        else
                        {
                            _logger.LogDebug($"CancelJobs(): Jobtype {forcedJobListType} is accessed by another user");
                            throw new JobAccessException();
                        }
                    }
                    catch (Exception ex) when (ex is JobTimeoutException or JobAccessException or JobControllerException or InvalidOperationException)
                    {
                        _logger.LogError($"CancelJobs(): Job-related exception when canceling jobs. Exception: {ex}");
                        return new()
                        {
                            Status = OperationExecutionStatus.Failed,
                            StatusInfo = OperationStatusInfo.PortConflict,
                            IgnoreRetrySettings = true
                        };
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError($"CancelJobs(): Exception caught during canceling jobs. Exception: {ex}");
                        return new()
                        {
                            Status = OperationExecutionStatus.Failed,
                            StatusInfo = OperationStatusInfo.UnknownProblem,
                            IgnoreRetrySettings = true
                        };
                    }
                    finally
                    {
                        if (isTableLocked)
                            jobController.UnlockTable(forcedJobListType);
                    }
                }

                // Reached only when no catch returned and no early return ran: either after a
                // CancelJob call, or when the job type was not defined.
                ReportProgress((OperationProgressState)100);

                if (isSuccessfulCancel == true && isSelectedJobsNotExist == false)
                {
                    return new() { Status = OperationExecutionStatus.Success };
                }
                else
                {
                    // The singular status is chosen only when exactly one job was selected; zero
                    // or several selections get the plural status.
                    if (cancelJobRequest.SelectedJobs.Count == 1)
                    {
                        return new() { Status = OperationExecutionStatus.Failed, StatusInfo = OperationStatusInfo.UnableToCancelTheSelectedJob, IgnoreRetrySettings = true };
                    }
                    else
                    {
                        return new() { Status = OperationExecutionStatus.Failed, StatusInfo = OperationStatusInfo.UnableToCancelOneOrMoreSelectedJobs, IgnoreRetrySettings = true };
                    }
                }
            }
            catch(Exception ex)
            {
                _logger.LogError($"Exception caught during cancel job log items. Exception: {ex}");
                return new() { Status = OperationExecutionStatus.Failed, IgnoreRetrySettings = true };
            }
        }
    }
}
