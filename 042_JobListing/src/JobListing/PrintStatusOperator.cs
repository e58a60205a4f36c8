/*
 * Reads the device's active print job list. GetViewJob fills a short list row from one slot, and
 * GetJob fills a full JobValue for a job located again through GetJobIndex. Both methods read the
 * same keys at one slot and remap the raw condition code in the same way before decoding it.
 * Index-based lookup is refused because only log lists offer it.
 */
using System.Collections.Generic;
using System;
using System.Text;
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.ValueObjects;
using VELRITIX.AccessDevice.JobController.Exceptions;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;

namespace JobListing {
    class PrintStatusOperator : TypedJobOperator {
        static readonly Lazy<ILogger<PrintStatusOperator>> _logger = IoC.Instance().GetLazy<ILogger<PrintStatusOperator>>();
        private static ILogger<PrintStatusOperator> Logger => _logger.Value;
        public PrintStatusOperator(Dictionary<String, String> properties, JobController.DeviceGenerations generation, String usbName, JobListLockOperator pmoOp, JobRecordOperator uManager, Boolean clarification) : base(properties, generation, usbName, JobController.JobListTypes.PrintStatus, pmoOp, uManager, clarification) {
        }

        /// <summary>
        /// Throws JobNotFoundException when GetJobIndex yields -1, then reads the full record at
        /// that slot; returns null if the job ID there is not positive.
        /// </summary>
        public override JobValue GetJob(JobViewValue jobv) {

            JobValue job = null;
            var size = GetJobIndex(jobv);
            if (size == -1) {
                throw new JobNotFoundException("Job " + jobv.Number + " not found.");
            }

            int jobNo = SendGetIntMessage(KM_PRINT_JOB_STATUS_ID, size);
            Logger.LogInformation("PrintingJobsStatusOp.GetJob(): jobNumber = {0}", jobNo);

            if (jobNo > 0) {
                job = new JobValue(jobNo, modelName, jobListType);
                // The cancel ID is read here; the print log operator does not read one.
                job.CancelID = SendGetIntMessage(KM_PRINT_JOB_STATUS_CANCEL_ID, size);
                var typeInt = SendGetIntMessage(KM_PRINT_JOB_STATUS_TYPE, size);
                job.Type = GetJobType(typeInt);
                job.FileName = SendGetMessage(KM_PRINT_JOB_STATUS_FILE_NAME, size);

                var statusInt = SendGetIntMessage(KM_PRINT_JOB_STATUS_CONDITION, size);

                // The raw condition code is adjusted before decoding: 5 becomes 8 when the detail
                // reading is 1 and otherwise stays 5, and 8 becomes 4. Other codes pass through
                // unchanged. GetViewJob applies the same rule, so list rows and details agree.
                if (statusInt == 5) {
                    if (SendGetIntMessage(KM_PRINT_JOB_STATUS_CONDITION_DETAIL, size) == 1) {
                        statusInt = 8;
                    }
                } else if (statusInt == 8) {
                    statusInt = 4;
                }

                job.JobStatus = GetJobStatus(statusInt, typeInt);
                // Only a start time is read; WC1 devices return it as text and other generations
                // as an integer.
                if (devGeneration == JobController.DeviceGenerations.WC1) {
                    job.StartTimeString = SendGetMessage(KM_PRINT_JOB_STATUS_START_TIME, size);
                } else {
                    job.StartTime = SendGetIntMessage(KM_PRINT_JOB_STATUS_START_TIME, size);
                }

                job.AccountName = SendGetMessage(KM_PRINT_JOB_STATUS_ACCOUNT_NAME, size);
                job.CompletedPages = SendGetIntMessage(KM_PRINT_JOB_STATUS_COMPLETED_PAGE_COUNT, size);
                job.CompletedCopies = SendGetIntMessage(KM_PRINT_JOB_STATUS_COMPLETED_COPY_COUNT, size);
                job.Copies = SendGetIntMessage(KM_PRINT_JOB_STATUS_SET_COPY, size);
                job.UserName = SendGetMessage(KM_PRINT_JOB_STATUS_USER_NAME, size);
                job.SenderInfo = SendGetMessage(KM_PRINT_JOB_STATUS_RCV_DESTINATION, size);
                job.TotalPages = SendGetIntMessage(KM_PRINT_JOB_STATUS_MANUSCRIPT_PAGE_COUNT, size);
                job.DestinationsCount = SendGetIntMessage(KM_PRINT_JOB_STATUS_ADDR_COUNT, size);
                Logger.LogInformation("PrintingJobsStatusOp.GetJob(): job.DestinationsCount = {0}", job.DestinationsCount);
                job.Destinations = new List<DestinationValue>();
                // Replies shorter than two bytes (a type byte plus at least one text byte) are
                // skipped. Longer replies split into the type code in byte 0 and UTF-8 text in the
                // rest. Unlike the log, no per-destination result or port is read.
                if (job.DestinationsCount > 0) {
                    for (int i = 1; i <= job.DestinationsCount; i++) {
                        DestinationValue dv = new DestinationValue();
                        byte[] addrInfo = SendGetBytesMessage(KM_PRINT_JOB_STATUS_ADDR_INFO, size, i);
                        Logger.LogInformation("PrintingJobsStatusOp.GetJob(): addressInfo.Length = {0}", addrInfo.Length);
                        if (addrInfo.Length >= 2) {
                            var type = addrInfo[0];
                            dv.Type = GetJobType(type);
                            Byte[] destination = new Byte[addrInfo.Length - 1];
                            Array.ConstrainedCopy(addrInfo, 1, destination, 0, destination.Length);
                            dv.Destination = new UTF8Encoding().GetString(destination);
                            Logger.LogInformation("PrintingJobsStatusOp.GetJob(): dv.Destination = {0}", dv.Destination);
                            job.Destinations.Add(dv);
                        }
                    }
                } else {
                    DestinationValue dv = new DestinationValue();
                    dv.Destination = SendGetMessage(KM_PRINT_JOB_STATUS_RCV_DESTINATION, size);
                    dv.Type = job.Type;
                    if (!String.IsNullOrEmpty(dv.Destination)) {
                        job.Destinations.Add(dv);
                    }
                }

                var modeInt = SendGetIntMessage(KM_PRINT_JOB_STATUS_COLOR_MODE, size);
                job.ColorMode = GetColorMode(modeInt);
            }

            return job;
        }

        /// <summary>
        /// Reads the list-row view for one slot using the same condition remap as GetJob; a
        /// non-positive job ID returns null.
        /// </summary>
        public override JobViewValue GetViewJob(Int32 index) {
            JobViewValue jobv = null;
            int jobNo = SendGetIntMessage(KM_PRINT_JOB_STATUS_ID, index);

            if (jobNo > 0) {
                jobv = new JobViewValue(jobNo, index, jobListType);
                jobv.CancelID = SendGetIntMessage(KM_PRINT_JOB_STATUS_CANCEL_ID, index);
                var typeInt = SendGetIntMessage(KM_PRINT_JOB_STATUS_TYPE, index);
                jobv.Type = GetJobType(typeInt);
                jobv.FileName = SendGetMessage(KM_PRINT_JOB_STATUS_FILE_NAME, index);

                var statusInt = SendGetIntMessage(KM_PRINT_JOB_STATUS_CONDITION, index);
                if (statusInt == 5) {
                    if (SendGetIntMessage(KM_PRINT_JOB_STATUS_CONDITION_DETAIL, index) == 1) {
                        statusInt = 8;
                    }
                } else if (statusInt == 8) {
                    statusInt = 4;
                }

                jobv.JobStatus = GetJobStatus(statusInt, typeInt);

                if (devGeneration == JobController.DeviceGenerations.WC1) {
                    jobv.StartTimeString = SendGetMessage(KM_PRINT_JOB_STATUS_START_TIME, index);
                } else {
                    jobv.StartTime = SendGetIntMessage(KM_PRINT_JOB_STATUS_START_TIME, index);
                }

                jobv.UserName = SendGetMessage(KM_PRINT_JOB_STATUS_USER_NAME, index);
            }

            return jobv;

        }

        /// <summary>
        /// Only log operators support index lookup, so the status list always rejects it.
        /// </summary>
        public override JobValue GetJobByIndex(Int32 index) {
            throw new JobControllerException("Invalid job type. Job logs are available for Print, Send or Storage.");

        }
    }
}
