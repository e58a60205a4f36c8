/*
 * Reads the device's active send job list. GetViewJob returns a short row for a slot, and GetJob
 * returns a full JobValue for a job located again through GetJobIndex. Both refine condition code
 * 5 with a detail reading before decoding. Email destinations can be prefixed with a To:, Cc: or
 * Bcc: header that MapMailType picks from a separately read recipient kind. Index-based lookup is
 * refused.
 */
using System.Collections.Generic;
using System;
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.ValueObjects;
using VELRITIX.AccessDevice.JobController.Exceptions;
using System.Text;

namespace JobListing {
    class SendStatusOperator : TypedJobOperator {

        public SendStatusOperator(Dictionary<String, String> properties, JobController.DeviceGenerations generation, String usbName, JobListLockOperator pmoOp, JobRecordOperator uManager, Boolean clarification) : base(properties, generation, usbName, JobController.JobListTypes.SendStatus, pmoOp, uManager, clarification) {
        }

        /// <summary>
        /// Builds the list-row view for one slot; a non-positive job ID returns null.
        /// </summary>
        public override JobViewValue GetViewJob(Int32 index) {
            JobViewValue jobv = null;
            int jobNo = SendGetIntMessage(KM_SEND_JOB_STATUS_ID, index);

            if (jobNo > 0) {
                jobv = new JobViewValue(jobNo, index, jobListType);
                jobv.CancelID = SendGetIntMessage(KM_SEND_JOB_STATUS_CANCEL_ID, index);
                var typeInt = SendGetIntMessage(KM_SEND_JOB_STATUS_TYPE, index);
                jobv.Type = GetJobType(typeInt);
                jobv.FileName = SendGetMessage(KM_SEND_JOB_STATUS_FILE_NAME, index);

                var statusInt = SendGetIntMessage(KM_SEND_JOB_STATUS_CONDITION, index);
                // Only code 5 is refined through the detail reading: detail 1 gives 8, detail 2
                // gives 6, and any other detail keeps 5. Unlike the print status list, a raw 8 is
                // not changed to 4.
                if (statusInt == 5) {
                    var subStatus = SendGetIntMessage(KM_SEND_JOB_STATUS_CONDITION_DETAIL, index);
                    if (subStatus == 1) {
                        statusInt = 8;
                    } else if (subStatus == 2) {
                        statusInt = 6;
                    }
                }
                jobv.JobStatus = GetJobStatus(statusInt, typeInt);

                if (devGeneration == JobController.DeviceGenerations.WC1) {
                    jobv.StartTimeString = SendGetMessage(KM_SEND_JOB_STATUS_START_TIME, index);
                } else {
                    jobv.StartTime = SendGetIntMessage(KM_SEND_JOB_STATUS_START_TIME, index);
                }
                jobv.UserName = SendGetMessage(KM_SEND_JOB_STATUS_USER_NAME, index);
            }

            return jobv;
        }

        public override JobValue GetJob(JobViewValue jobv) {
            JobValue job = null;
            // Throws JobNotFoundException when GetJobIndex yields -1; otherwise returns null if
            // the job ID at that slot is not positive.
            var size = GetJobIndex(jobv);
            if (size == -1) {
                throw new JobNotFoundException("Job " + jobv.Number + " not found.");
            }

            int jobNo = SendGetIntMessage(KM_SEND_JOB_STATUS_ID, size);

            if (jobNo > 0) {
                job = new JobValue(jobNo, modelName, jobListType);
                job.CancelID = SendGetIntMessage(KM_SEND_JOB_STATUS_CANCEL_ID, size);
                var typeInt = SendGetIntMessage(KM_SEND_JOB_STATUS_TYPE, size);
                job.Type = GetJobType(typeInt);
                job.FileName = SendGetMessage(KM_SEND_JOB_STATUS_FILE_NAME, size);

                var statusInt = SendGetIntMessage(KM_SEND_JOB_STATUS_CONDITION, size);
                if (statusInt == 5) {
                    var subStatus = SendGetIntMessage(KM_SEND_JOB_STATUS_CONDITION_DETAIL, size);
                    if (subStatus == 1) {
                        statusInt = 8;
                    } else if (subStatus == 2) {
                        statusInt = 6;
                    }
                }
                job.JobStatus = GetJobStatus(statusInt, typeInt);
                if (devGeneration == JobController.DeviceGenerations.WC1) {
                    job.StartTimeString = SendGetMessage(KM_SEND_JOB_STATUS_START_TIME, size);
                } else {
                    job.StartTime = SendGetIntMessage(KM_SEND_JOB_STATUS_START_TIME, size);
                }
                job.AccountName = SendGetMessage(KM_SEND_JOB_STATUS_ACCOUNT_NAME, size);
                job.DestinationsCount = SendGetIntMessage(KM_SEND_JOB_STATUS_ADDR_COUNT, size);
                job.Destinations = new List<DestinationValue>();
                // Destinations are read by 1-based position, and replies under two bytes are
                // skipped. The email-type option is read from the job's support properties on
                // every pass.
                for (int i = 1; i <= job.DestinationsCount; i++) {
                    DestinationValue dv = new DestinationValue();
                    byte[] addrInfo = SendGetBytesMessage(KM_SEND_JOB_STATUS_ADDR_INFO, size, i);
                    var emailsOption = job.SupportProperties.SupportedGridColumns.EmailType;
                    if (addrInfo.Length >= 2) {
                        var type = addrInfo[0];
                        dv.Type = GetJobType(type);
                        Byte[] destination = new Byte[addrInfo.Length - 1];
                        Array.ConstrainedCopy(addrInfo, 1, destination, 0, destination.Length);

                        // When the option is on, the recipient kind is looked up separately, used
                        // as a prefix, and the first character of the decoded text is dropped. For
                        // example, text "Xname" with kind "12" gives "To: name". An unmapped kind
                        // gives an empty prefix, so the result starts with a space.
                        if (emailsOption && type == 6) {//email
                            string emailType = MapMailType(getMailType(KM_SEND_JOB_STATUS_ADDR_INFO, size, i));
                            String destinationName = new UTF8Encoding().GetString(destination);
                            dv.Destination = emailType + " " + destinationName.Remove(0, 1);
                        } else {
                            dv.Destination = new UTF8Encoding().GetString(destination);
                        }

                        job.Destinations.Add(dv);
                    }
                }
                job.CompletedPages = SendGetIntMessage(KM_SEND_JOB_STATUS_COMPLETE_PAGE_COUNT, size);
                job.UserName = SendGetMessage(KM_SEND_JOB_STATUS_USER_NAME, size);
                // Here the color mode is decoded from the scan-mode reading, not from a color-mode
                // key as in the print operators.
                var modeInt = SendGetIntMessage(KM_SEND_JOB_STATUS_SCAN_MODE, size);
                job.ColorMode = GetColorMode(modeInt);
                job.SenderInfo = SendGetMessage(KM_SEND_JOB_STATUS_RCV_DESTINATION, size);
                job.TotalPages = SendGetIntMessage(KM_SEND_JOB_STATUS_MANUSCRIPT_PAGE_COUNT, size);
            }

            return job;
        }

        /// <summary>
        /// Maps the recipient-kind string to a header prefix: "12" to To:, "13" to Cc:, "14" to
        /// Bcc:. Any other value, null included, gives an empty string.
        /// </summary>
        public string MapMailType(string typeNumber) {
            string email;
            switch (typeNumber) {
                case "12":
                    email = "To:";
                    break;
                case "13":
                    email = "Cc:";
                    break;
                case "14":
                    email = "Bcc:";
                    break;
                default:
                    email = "";
                    break;
            }
            return email;
        }

        /// <summary>
        /// Rejected as in the other status operators, because only log lists support index lookup.
        /// </summary>
        public override JobValue GetJobByIndex(Int32 index) {
            throw new JobControllerException("Invalid job type. Job logs are available for Print, Send or Storage.");
        }
    }
}
