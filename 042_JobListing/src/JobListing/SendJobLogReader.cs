/*
 * Reads the device's sending-job log over the SOAP log service and turns each entry into a
 * JobValue stored in the inherited jobs list. Both public methods run the same session: Login,
 * open an enumeration, pull batches with get_send_job_log_list while the result is Success, treat
 * Disappear as the normal end, destroy the enumeration, and Logout in a finally block.
 * GetRecordsCount stops once 100 or more jobs are held, while GetAvailableRecordsCount reads
 * everything. ProcessJobLog maps each entry's status, timestamps and destination lines, and both
 * methods use it.
 */
using System;
using System.Collections.Generic;
using static VELRITIX.AccessDevice.JobController.JobController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation;
using VELRITIX.AccessDevice.JobController.ValueObjects;
using VELRITIX.AccessDevice.JobController.Exceptions;

namespace JobListing
{
    /// <summary>
    /// Both counting methods rebuild jobs from an empty list on every call, so the returned number
    /// is the size of a freshly read list and no earlier results survive.
    /// </summary>
    internal class SendJobLogReader : TypedJobOperator3
    {
        public SendJobLogReader(AdaptorParams parameters, string waitListName, bool usesCache)
            : base(
                parameters,
                waitListName,
                VELRITIX.AccessDevice.JobController.JobController.JobListTypes.SendLog,
                usesCache)
        {
        }

        #region Public methods

        /// <summary>
        /// Returns how many log jobs were read, stopping near 100. The cap is checked only after a
        /// whole batch is appended, so the total can pass 100: with 96 jobs held and a batch of 8
        /// arriving, jobs reaches 104, the loop breaks and 104 is returned.
        /// </summary>
        public override int GetRecordsCount()
        {
            this.jobs = new List<JobValue>();

            try
            {
                this.Login();

                create_send_job_log_enumerationRequest createEnumRequest = new create_send_job_log_enumerationRequest();
                // Opens the enumeration with number 16; GetAvailableRecordsCount sends 0 in the
                // same request.
                createEnumRequest.number = 16;

                create_send_job_log_enumerationResponse createEnumResponse = this.logService.create_send_job_log_enumeration(createEnumRequest);
                if (createEnumResponse.result != RESULT_CODE_TYPE.Success)
                {
                    // An Unsupport result gets its own message so callers can tell a device
                    // without this log from a general failure; any other non-Success result gets
                    // the generic message.
                    if (createEnumResponse.result == RESULT_CODE_TYPE.Unsupport)
                    {
                        throw new JobOperatorException("Cannot get Sending Jobs Log records. The current device may not support this type of job.");
                    }
                    else
                    {
                        throw new JobOperatorException("Cannot get job list.");
                    }
                }

                get_send_job_log_listRequest getListRequest = new get_send_job_log_listRequest();
                getListRequest.enumeration = createEnumResponse.enumeration;

                get_send_job_log_listResponse getListResponse = this.logService.get_send_job_log_list(getListRequest);

                // AuthenticationError is retried once with the same request. If the device still
                // returns it, the result is treated as a failure below.
                if (getListResponse.result == RESULT_CODE_TYPE.AuthenticationError)
                {
                    getListResponse = this.logService.get_send_job_log_list(getListRequest);
                }

                // Each Success response carries a batch that is appended before the next request
                // reuses the same enumeration handle; any other result ends the loop.
                while (getListResponse.result == RESULT_CODE_TYPE.Success)
                {
                    this.ProcessJobLog(getListResponse.job_log);

                    if (this.jobs.Count >= 100)
                    {
                        // limit fetched jobs to 100
                        break;
                    }

                    getListResponse = this.logService.get_send_job_log_list(getListRequest);
                }

                // After the loop the result is Disappear (end of log), Success (loop left by the
                // cap) or something else. Only the last case throws, and it always has fewer than
                // 100 jobs; an AuthenticationError that persists after the retry lands here with 0
                // jobs.
                if (getListResponse.result != RESULT_CODE_TYPE.Disappear &&
                    this.jobs.Count < 100)
                {
                    throw new JobOperatorException("Cannot get job list.");
                }

                // A Disappear response still carries entries, so its batch is appended here; when
                // the cap ended the loop, the result is Success and no further batch is added.
                if (getListResponse.result == RESULT_CODE_TYPE.Disappear)
                {
                    this.ProcessJobLog(getListResponse.job_log);
                }

                // Reached only after all batches were read without an exception; Logout in the
                // finally block runs either way.
                destroy_send_job_log_enumerationRequest destroyEnumRequest = new destroy_send_job_log_enumerationRequest();
                destroyEnumRequest.enumeration = createEnumResponse.enumeration;
                this.logService.destroy_send_job_log_enumeration(destroyEnumRequest);
            }
            catch (Exception ex)
            {
                // JobControllerException instances propagate unchanged; any other exception is
                // replaced by a JobOperatorException with the generic message.
                if (ex is JobControllerException)
                {
                    throw ex;
                }
                else
                {
                    throw new JobOperatorException("Cannot get job list.");
                }
            }
            finally
            {
                this.Logout();
            }

            return jobs.Count;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Maps each entry that has a common section into a JobValue and appends it to jobs; a null
        /// batch adds nothing and entries with a null common section are skipped.
        /// </summary>
        private void ProcessJobLog(IEnumerable<SEND_JOB_LOG_ENTRY> result)
        {
            if (result == null)
            {
                return;
            }

            foreach (SEND_JOB_LOG_ENTRY jobLog_i in result)
            {
                if (jobLog_i.common != null)
                {
                    JobValue value = new JobValue((int)jobLog_i.common.job_number, this.modelName, this.jobListType);

                    // The device account name others-department is shown as Other; any other name
                    // is copied as it is.
                    value.AccountName = jobLog_i.common.account_name == "others-department" ? "Other" : jobLog_i.common.account_name;

                    // If either timestamp fails to format, both are replaced with fixed epoch
                    // values, the end one second after the start, so a job always has both strings
                    // even when the end time had already formatted.
                    try
                    {
                        value.EndTimeString = FormatDateTime(jobLog_i.common.end_time);
                        value.StartTimeString = FormatDateTime(jobLog_i.common.start_time);
                    }
                    catch
                    {
                        DateTime unix = new DateTime(1970, 1, 1, 0, 0, 1);
                        DateTime unix2 = new DateTime(1970, 1, 1, 0, 0, 0);
                        value.EndTimeString = unix.ToString();
                        value.StartTimeString = unix2.ToString();
                    }

                    // job_result_detail is rewritten on the entry itself before parsing. Finish
                    // always becomes 200, whatever the detail was; Cancel and Error become 300 and
                    // 500 only when the detail is 0. For example Cancel with 0 looks up 300,
                    // Cancel with 12 looks up 12. A detail that int.Parse rejects, or a failing
                    // lookup, leaves the key job_code_other.
                    try
                    {
                        if (jobLog_i.common.job_result == JOB_RESULT_TYPE.Finish)
                        {
                            jobLog_i.common.job_result_detail = "200";
                        }
                        else if (jobLog_i.common.job_result == JOB_RESULT_TYPE.Cancel &&
                            jobLog_i.common.job_result_detail == "0")
                        {
                            jobLog_i.common.job_result_detail = "300";
                        }
                        else if (jobLog_i.common.job_result == JOB_RESULT_TYPE.Error &&
                            jobLog_i.common.job_result_detail == "0")
                        {
                            jobLog_i.common.job_result_detail = "500";
                        }

                        value.JobStatus = this.GetJobStatusText(int.Parse(jobLog_i.common.job_result_detail));
                    }
                    catch
                    {
                        value.JobStatus = "job_code_other";
                    }

                    value.TotalPages = jobLog_i.common.pages;
                    value.Type = this.GetJobTypeKey(jobLog_i.common.job_kind);
                    value.UserName = jobLog_i.common.user_name;
                    value.FileName = jobLog_i.common.job_name;

                    if (jobLog_i.detail != null)
                    {
                        // Whether the grid shows an email type column decides if mail destinations
                        // get a recipient prefix.
                        bool bEmailType = value.SupportProperties.SupportedGridColumns.EmailType;

                        if (jobLog_i.detail.scan_color_modeSpecified)
                        {
                            value.ColorMode = this.GetColorModeKey(jobLog_i.detail.scan_color_mode);
                        }

                        if (jobLog_i.detail.receive_information != null)
                        {
                            value.SenderInfo = jobLog_i.detail.receive_information.destination;
                        }

                        if (jobLog_i.detail.destination_infomation != null)
                        {
                            foreach (DESTINATION_ENTRY dest_i in jobLog_i.detail.destination_infomation)
                            {
                                DestinationValue destVal = new DestinationValue();

                                if (bEmailType)
                                {
                                    // Only Mail addresses get the text from GetRecipientPrefix for
                                    // their mail_address_kind, joined to the address by a space;
                                    // other kinds, and all destinations when the column is off,
                                    // keep the bare destination.
                                    if (dest_i.address_kind.Equals(ADDRESS_KIND_TYPE.Mail))
                                    {
                                        destVal.Destination = this.GetRecipientPrefix(dest_i.mail_address_kind.ToString()) + " " + dest_i.destination;
                                    }
                                    else
                                    {
                                        destVal.Destination = dest_i.destination;
                                    }
                                }
                                else
                                {
                                    destVal.Destination = dest_i.destination;
                                }

                                // The Specified flags mark optional fields the device may omit; an
                                // absent result is shown as job_code_other and an absent fax port
                                // as an empty string.
                                if (dest_i.destination_resultSpecified)
                                {
                                    destVal.JobResult = this.GetJobCodeKey(dest_i.destination_result.ToString());
                                }
                                else
                                {
                                    destVal.JobResult = "job_code_other";
                                }

                                if (dest_i.fax_port_kindSpecified)
                                {
                                    destVal.Port = this.GetFaxPortName(dest_i.fax_port_kind);
                                }
                                else
                                {
                                    destVal.Port = string.Empty;
                                }

                                destVal.Type = this.GetAddressTypeKey(dest_i.address_kind);

                                value.Destinations.Add(destVal);
                            }
                        }
                    }

                    // DestinationsCount mirrors the list size, with 0 when the list is null.
                    if (value.Destinations == null)
                    {
                        value.DestinationsCount = 0;
                    }
                    else
                    {
                        value.DestinationsCount = value.Destinations.Count;
                    }

                    // SenderInfo is never left null; entries without detail or receive information
                    // get an empty string.
                    if (value.SenderInfo == null)
                    {
                        value.SenderInfo = string.Empty;
                    }

                    this.jobs.Add(value);
                }
            }
        }

        /// <summary>
        /// Reads the whole log with no 100-job cap and returns how many jobs it holds. Unsupport is
        /// not told apart from other failures here, and the read must end with Disappear or it
        /// throws however many jobs were collected.
        /// </summary>
        public override int GetAvailableRecordsCount()
        {
            this.jobs = new List<JobValue>();

            try
            {
                this.Login();

                create_send_job_log_enumerationRequest createEnumRequest = new create_send_job_log_enumerationRequest();
                createEnumRequest.number = 0;

                create_send_job_log_enumerationResponse createEnumResponse = this.logService.create_send_job_log_enumeration(createEnumRequest);
                if (createEnumResponse.result != RESULT_CODE_TYPE.Success)
                {
                    throw new JobOperatorException("Cannot get job list.");
                }

                get_send_job_log_listRequest getListRequest = new get_send_job_log_listRequest();
                getListRequest.enumeration = createEnumResponse.enumeration;

                get_send_job_log_listResponse getListResponse = this.logService.get_send_job_log_list(getListRequest);

                if (getListResponse.result == RESULT_CODE_TYPE.AuthenticationError)
                {
                    getListResponse = this.logService.get_send_job_log_list(getListRequest);
                }

                while (getListResponse.result == RESULT_CODE_TYPE.Success)
                {
                    this.ProcessJobLog(getListResponse.job_log);

                    getListResponse = this.logService.get_send_job_log_list(getListRequest);
                }

                if (getListResponse.result != RESULT_CODE_TYPE.Disappear)
                {
                    throw new JobOperatorException("Cannot get job list.");
                }

                // Reached only when the loop ended with Disappear, so the closing batch is always
                // appended before the enumeration is destroyed.
                this.ProcessJobLog(getListResponse.job_log);

                destroy_send_job_log_enumerationRequest destroyEnumRequest = new destroy_send_job_log_enumerationRequest();
                destroyEnumRequest.enumeration = createEnumResponse.enumeration;
                this.logService.destroy_send_job_log_enumeration(destroyEnumRequest);
            }
            catch (Exception ex)
            {
                if (ex is JobControllerException)
                {
                    throw ex;
                }
                else
                {
                    throw new JobOperatorException("Cannot get job list.");
                }
            }
            finally
            {
                this.Logout();
            }

            return jobs.Count;
        }

        #endregion
    }
}
