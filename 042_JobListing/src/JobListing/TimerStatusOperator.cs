/*
 * Reads the device's scheduled (timer) job list. GetViewJob returns a short row for one slot, and
 * GetJob returns a full JobValue for a job located again through GetJobIndex. In both, a
 * type-detail reading of 2 replaces the decoded job type with a fixed fax polling label. Scheduled
 * start times are kept as device text and are not split by device generation. Index-based lookup
 * is refused.
 */
using System.Collections.Generic;
using System;
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.ValueObjects;
using VELRITIX.AccessDevice.JobController.Exceptions;
using System.Text;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;

namespace JobListing {
    class TimerStatusOperator : TypedJobOperator {
        static readonly Lazy<ILogger<TimerStatusOperator>> _logger = IoC.Instance().GetLazy<ILogger<TimerStatusOperator>>();
        private static ILogger<TimerStatusOperator> Logger => _logger.Value;
        public TimerStatusOperator(Dictionary<String, String> properties, JobController.DeviceGenerations generation, String usbName, JobListLockOperator pmoOp, JobRecordOperator uManager, Boolean clarification) : base(properties, generation, usbName, JobController.JobListTypes.TimerStatus, pmoOp, uManager, clarification) {
        }

        /// <summary>
        /// Builds the list-row view for one scheduled job slot, returning null for a non-positive
        /// job ID.
        /// </summary>
        public override JobViewValue GetViewJob(Int32 index) {
            JobViewValue jobv = null;

            int jobNo = SendGetIntMessage(KM_TIMER_JOB_ID, index);
            if (jobNo > 0) {
                jobv = new JobViewValue(jobNo, index, jobListType);
                jobv.CancelID = SendGetIntMessage(KM_TIMER_JOB_CANCEL_ID, index);
                var typeInt = SendGetIntMessage(KM_TIMER_JOB_TYPE, index);
                // A type-detail reading of 2 replaces the decoded type with a fixed label; status
                // decoding below still uses the raw type code.
                if (SendGetIntMessage(KM_TIMER_JOB_TYPE_DETAIL, index) == 2) {
                    try {
                        jobv.Type = "FAX Polling RX";
                    } catch (Exception ex) {
                        jobv.Type = String.Empty;
                        Logger.LogError("ScheduledJobsStatusOp.GetJob(): Excepiton caught:", ex);
                    }
                } else {
                    jobv.Type = GetJobType(typeInt);
                }

                jobv.FileName = SendGetMessage(KM_TIMER_JOB_FILE_NAME, index);

                var statusInt = SendGetIntMessage(KM_TIMER_JOB_CONDITION, index);
                jobv.JobStatus = GetJobStatus(statusInt, typeInt);
                // The start time is passed as text for SetScheduledDts to interpret, whatever the
                // device generation.
                jobv.SetScheduledDts(SendGetMessage(KM_TIMER_JOB_START_TIME, index));
                jobv.UserName = SendGetMessage(KM_TIMER_JOB_USER_NAME, index);
            }

            return jobv;
        }

        public override JobValue GetJob(JobViewValue jobv) {
            JobValue job = null;
            // Throws JobNotFoundException when GetJobIndex yields -1; returns null when the job ID
            // at the slot is not positive.
            var size = GetJobIndex(jobv);
            if (size == -1) {
                throw new JobNotFoundException("Job " + jobv.Number + " not found.");
            }
            int jobNo = SendGetIntMessage(KM_TIMER_JOB_ID, size);

            if (jobNo > 0) {
                job = new JobValue(jobNo, modelName, jobListType);
                job.CancelID = SendGetIntMessage(KM_TIMER_JOB_CANCEL_ID, size);
                var typeInt = SendGetIntMessage(KM_TIMER_JOB_TYPE, size);

                // Kept in a local because it also decides each destination's type label in the
                // loop below.
                int type_detail = SendGetIntMessage(KM_TIMER_JOB_TYPE_DETAIL, size);
                if (type_detail == 2) {
                    try {
                        job.Type = "FAX Polling RX";
                    } catch (Exception ex) {
                        job.Type = String.Empty;
                        Logger.LogError("ScheduledJobsStatusOp.GetJob(): Exception caught:", ex);
                    }
                } else {
                    job.Type = GetJobType(typeInt);
                }
                job.FileName = SendGetMessage(KM_TIMER_JOB_FILE_NAME, size);

                var statusInt = SendGetIntMessage(KM_TIMER_JOB_CONDITION, size);
                job.JobStatus = GetJobStatus(statusInt, typeInt);
                // The scheduled time is stored as raw text, with no WC1 split as in the other
                // operators.
                job.ScheduledTime = SendGetMessage(KM_TIMER_JOB_START_TIME, size);
                job.AccountName = SendGetMessage(KM_TIMER_JOB_ACCOUNT_NAME, size);
                job.DestinationsCount = SendGetIntMessage(KM_TIMER_JOB_ADDR_COUNT, size);
                job.Destinations = new List<DestinationValue>();
                // Replies need at least two bytes, and the text after byte 0 is decoded as UTF-8.
                // When the job's type detail is 2, each destination gets the fixed label instead
                // of the type code from byte 0.
                for (int i = 1; i <= job.DestinationsCount; i++) {
                    DestinationValue dv = new DestinationValue();
                    byte[] addrInfo = SendGetBytesMessage(KM_TIMER_JOB_SEND_ADDR_INFO, size, i);
                    if (addrInfo.Length >= 2) {
                        if (type_detail == 2) {
                            try {
                                dv.Type = "FAX Polling RX";
                            } catch (Exception ex) {
                                dv.Type = String.Empty;
                                Logger.LogError("ScheduledJobsStatusOp.GetJob(): Exception caught:", ex);
                            }
                        } else {
                            var type = addrInfo[0];
                            dv.Type = GetJobType(type);
                        }

                        Byte[] destination = new Byte[addrInfo.Length - 1];
                        Array.ConstrainedCopy(addrInfo, 1, destination, 0, destination.Length);
                        dv.Destination = new UTF8Encoding().GetString(destination);
                        job.Destinations.Add(dv);
                    }
                }

                // Total pages comes from the reservation page-count key; no completed counts or
                // color mode are read for timer jobs.
                job.TotalPages = SendGetIntMessage(KM_TIMER_JOB_RESERVATION_PAGE_COUNT, size);
                Logger.LogInformation("ScheduledJobsStatusOp.GetJob(): TotalPages = {0}", job.TotalPages);
                job.UserName = SendGetMessage(KM_TIMER_JOB_USER_NAME, size);
            }

            return job;
        }

        /// <summary>
        /// Timer jobs have no log view, so index lookup is always rejected.
        /// </summary>
        public override JobValue GetJobByIndex(Int32 index) {
            throw new JobControllerException("Invalid job type. Job logs are available for Print, Send or Storage.");
        }
    }
}
