/*
 * Reads print job log records from the device one key and one slot index at a time. GetViewJob
 * builds a short list-row view, while GetJob and GetJobByIndex both end in Get, which fills a full
 * JobValue including destinations and color mode. GetJob resolves a previously listed view to its
 * current slot through GetJobIndex. GetJobByIndex works from an absolute index, moves the device's
 * page start when needed and converts the index to a page-relative slot.
 */
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.Exceptions;
using VELRITIX.AccessDevice.JobController.ValueObjects;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Text;

namespace JobListing {
    class PrintLogOperator : TypedJobOperator {
        private static readonly Lazy<ILogger<PrintLogOperator>> _logger = IoC.Instance().GetLazy<ILogger<PrintLogOperator>>();
        private static ILogger<PrintLogOperator> Logger => _logger.Value;
        public PrintLogOperator(Dictionary<String, String> properties, JobController.DeviceGenerations generation, String usbName, JobListLockOperator pmoOp, JobRecordOperator uManager, Boolean clarification) : base(properties, generation, usbName, JobController.JobListTypes.PrintLog, pmoOp, uManager, clarification) {
        }

        /// <summary>
        /// If the job ID at the slot is not positive, the slot counts as empty and null is
        /// returned; otherwise type, file name, status and user name are read from that same slot.
        /// </summary>
        public override JobViewValue GetViewJob(Int32 index) {
            JobViewValue jobv = null;

            int jobNo = SendGetIntMessage(KM_PRINT_JOB_LOG_ID, index);

            if (jobNo > 0) {
                jobv = new JobViewValue(jobNo, index, jobListType);

                var typeInt = SendGetIntMessage(KM_PRINT_JOB_LOG_TYPE, index);
                jobv.Type = GetJobType(typeInt);
                jobv.FileName = SendGetMessage(KM_PRINT_JOB_LOG_FILE_NAME, index);

                var statusInt = SendGetIntMessage(KM_PRINT_JOB_LOG_RESULT, index);
                // GetJobStatus also takes the raw type code, so both codes must come from the same
                // slot.
                jobv.JobStatus = GetJobStatus(statusInt, typeInt);

                jobv.UserName = SendGetMessage(KM_PRINT_JOB_LOG_USER_NAME, index);
            }

            return jobv;
        }

        public override JobValue GetJob(JobViewValue jobv) {
            JobValue job;

            // -1 means the listed job is no longer found in the log; any other value is used
            // directly as the slot for Get.
            var size = GetJobIndex(jobv);
            if (size == -1) {
                throw new JobNotFoundException("Job " + jobv.Number + " not found.");
            }

            job = Get(size);

            return job;
        }

        public override JobValue GetJobByIndex(Int32 index) {
            //If last item in the page is being selected, perform Job Log readjustment
            int beginIndex = SendGetIntMessage(KM_PRINT_JOB_LOG_START_INDEX_NUM, 1);

            // Selecting the slot just past the current page (start + PrintLogIndexMax) first moves
            // the device's page start to that slot.
            if (index == beginIndex + JobRecordOperator.PrintLogIndexMax) {

                SendSetMessage(KM_PRINT_JOB_LOG_START_INDEX_NUM, index, 1);
                beginIndex = index;
            }

            // Rounds the start down to a multiple of PrintLogIndexMax and subtracts it to get a
            // page-relative slot. For example, with a max of 10 and a start of 25, index 27 gives
            // 27 - 20 = 7; index 35 first moves the start to 35, then gives 35 - 30 = 5.
            index -= ((beginIndex / JobRecordOperator.PrintLogIndexMax) * JobRecordOperator.PrintLogIndexMax);
            return Get(index);
        }

        /// <summary>
        /// Reads the full log record at a page-relative slot, returning null when the job ID there
        /// is not positive.
        /// </summary>
        private JobValue Get(Int32 index) {

            JobValue job = null;

            int jobNo = SendGetIntMessage(KM_PRINT_JOB_LOG_ID, index);

            if (jobNo > 0) {
                job = new JobValue(jobNo, modelName, jobListType);
                var typeInt = SendGetIntMessage(KM_PRINT_JOB_LOG_TYPE, index);
                job.Type = GetJobType(typeInt);
                job.FileName = SendGetMessage(KM_PRINT_JOB_LOG_FILE_NAME, index);

                var statusInt = SendGetIntMessage(KM_PRINT_JOB_LOG_RESULT, index);
                job.JobStatus = GetJobStatus(statusInt, typeInt);

                // WC1 devices report start and end times as text and other generations as
                // integers, so only one pair of fields is filled.
                if (devGeneration == JobController.DeviceGenerations.WC1) {
                    job.StartTimeString = SendGetMessage(KM_PRINT_JOB_LOG_START_TIME, index);
                    job.EndTimeString = SendGetMessage(KM_PRINT_JOB_LOG_END_TIME, index);
                } else {
                    job.StartTime = SendGetIntMessage(KM_PRINT_JOB_LOG_START_TIME, index);
                    job.EndTime = SendGetIntMessage(KM_PRINT_JOB_LOG_END_TIME, index);
                }

                job.AccountName = SendGetMessage(KM_PRINT_JOB_LOG_ACCOUNT_NAME, index);
                job.CompletedPages = SendGetIntMessage(KM_PRINT_JOB_LOG_COMPLETE_PAGE_COUNT, index);
                job.CompletedCopies = SendGetIntMessage(KM_PRINT_JOB_LOG_COMPLETE_COPY_COUNT, index);
                job.Copies = SendGetIntMessage(KM_PRINT_JOB_LOG_SET_COPY, index);
                job.UserName = SendGetMessage(KM_PRINT_JOB_LOG_USER_NAME, index);
                job.SenderInfo = SendGetMessage(KM_PRINT_JOB_LOG_RCV_DESTINATION, index);
                job.TotalPages = SendGetIntMessage(KM_PRINT_JOB_LOG_MANUSCRIPT_PAGE_COUNT, index);
                job.DestinationsCount = SendGetIntMessage(KM_PRINT_JOB_LOG_ADDR_COUNT, index);
                Logger.LogInformation("PrintJobsLogOp.GetJob(): job.Type = {0}", job.DestinationsCount);
                job.Destinations = new List<DestinationValue>();
                // Destinations are read by 1-based position. In each reply, byte 0 is a type code
                // and the rest is UTF-8 text, so bytes {t, 'a', 'b'} give type t and destination
                // "ab". Null or empty replies are skipped, which can leave the list shorter than
                // DestinationsCount.
                if (job.DestinationsCount > 0) {
                    for (int i = 1; i <= job.DestinationsCount; i++) {
                        DestinationValue dv = new DestinationValue();
                        byte[] addrInfo = SendGetBytesMessage(KM_PRINT_JOB_LOG_ADDR_INFO, index, i);
                        if (addrInfo == null || addrInfo.Length == 0) {
                            continue;
                        }
                        Logger.LogInformation("PrintJobsLogOp.GetJob(): addressInfo.Length = {0}", addrInfo.Length);
                        var type = addrInfo[0];
                        dv.Type = GetJobType(type);
                        Byte[] destination = new Byte[addrInfo.Length - 1];
                        Array.ConstrainedCopy(addrInfo, 1, destination, 0, destination.Length);
                        dv.Destination = new UTF8Encoding().GetString(destination);
                        Logger.LogInformation("PrintJobsLogOp.GetJob(): dv.Destination = {0}", dv.Destination);
                        var result = SendGetIntMessage(KM_PRINT_JOB_LOG_ADDR_RESULT, index, i);
                        dv.JobResult = GetJobDestinationStatus(result);
                        var nPort = SendGetIntMessage(KM_PRINT_JOB_LOG_ADDR_FAX_PORT, index, i);
                        dv.Port = GetJobPort(nPort);
                        job.Destinations.Add(dv);
                    }
                } else {
                    DestinationValue dv = new DestinationValue();
                    dv.Destination = SendGetMessage(KM_PRINT_JOB_LOG_RCV_DESTINATION, index);
                    dv.JobResult = job.JobStatus;
                    dv.Type = job.Type;
                    if (!String.IsNullOrEmpty(dv.Destination)) {
                        job.Destinations.Add(dv);
                    }
                }

                var modeInt = SendGetIntMessage(KM_PRINT_JOB_LOG_COLOR_MODE, index);
                job.ColorMode = GetColorMode(modeInt);
            }
            return job;
        }
    }
}
