/*
 * Reads the device's storing-job log over the SOAP log service into JobValue objects held in the
 * inherited jobs list. Each public method logs in, opens an enumeration, requests batches with
 * get_store_job_log_list while the result is Success, treats Disappear as the normal end, destroys
 * the enumeration and logs out in a finally block. GetRecordsCount stops once at least 100 jobs
 * are held, while GetAvailableRecordsCount reads the whole log; both rebuild jobs from empty and
 * return its size. ProcessJobLog maps each entry's status, timestamps, colour mode and sender.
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
    internal class StoreJobLogReader : TypedJobOperator3
    {
        public StoreJobLogReader(AdaptorParams parameters, string waitListName, bool usesCache)
            : base(
                parameters,
                waitListName,
                VELRITIX.AccessDevice.JobController.JobController.JobListTypes.StorageLog,
                usesCache)
        {
        }

        #region Public methods

        /// <summary>
        /// The cap is checked only after a whole batch is appended, so the result can exceed 100:
        /// holding 99 jobs and receiving a batch of 5 gives 104, ends the loop and returns 104.
        /// </summary>
        public override int GetRecordsCount()
        {
            this.jobs = new List<JobValue>();

            try
            {
                this.Login();

                // Get job enumeration
                create_store_job_log_enumerationRequest createEnumRequest = new create_store_job_log_enumerationRequest();
                // Opens the enumeration with number 16, where GetAvailableRecordsCount uses 0.
                createEnumRequest.number = 16;

                create_store_job_log_enumerationResponse createEnumResponse = this.logService.create_store_job_log_enumeration(createEnumRequest);
                if (createEnumResponse.result != RESULT_CODE_TYPE.Success)
                {
                    // Unsupport gets a message naming this job type so callers can tell an
                    // unsupported device from a general failure.
                    if (createEnumResponse.result == RESULT_CODE_TYPE.Unsupport)
                    {
                        throw new JobOperatorException("Cannot get Storing Jobs Log records. The current device may not support this type of job.");
                    }
                    else
                    {
                        throw new JobOperatorException("Cannot get job list.");
                    }
                }

                // Get job list
                get_store_job_log_listRequest getListRequest = new get_store_job_log_listRequest();
                getListRequest.enumeration = createEnumResponse.enumeration;
                get_store_job_log_listResponse getListResponse = this.logService.get_store_job_log_list(getListRequest);

                // An AuthenticationError is retried once with the same request; if it persists,
                // the loop is skipped and the check below throws because no jobs were read.
                if (getListResponse.result == RESULT_CODE_TYPE.AuthenticationError)
                {
                    getListResponse = this.logService.get_store_job_log_list(getListRequest);
                }

                while (getListResponse.result == RESULT_CODE_TYPE.Success)
                {
                    this.ProcessJobLog(getListResponse.job_log);
                    
                    if (this.jobs.Count >= 100)
                    {
                        // limit fetched jobs to 100
                        break;
                    }

                    getListResponse = this.logService.get_store_job_log_list(getListRequest);
                }

                // This throws when the loop ended on neither Disappear nor the cap. When the cap
                // ended it, the result is still Success, so the Disappear batch below is not
                // added.
                if (getListResponse.result != RESULT_CODE_TYPE.Disappear &&
                    this.jobs.Count < 100)
                {
                    throw new JobOperatorException("Cannot get job list.");
                }

                if (getListResponse.result == RESULT_CODE_TYPE.Disappear)
                {
                    // The Disappear response still carries entries, so its batch is appended
                    // before the enumeration is closed.
                    this.ProcessJobLog(getListResponse.job_log);
                }

                // Finish job list enumeration
                destroy_store_job_log_enumerationRequest destroyEnumRequest = new destroy_store_job_log_enumerationRequest();
                destroyEnumRequest.enumeration = createEnumResponse.enumeration;
                this.logService.destroy_store_job_log_enumeration(destroyEnumRequest);
            }
            catch (Exception ex)
            {
                // JobControllerException instances pass through unchanged; every other exception
                // becomes a JobOperatorException with the generic message.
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
        /// Entries without a common section are skipped and a null batch adds nothing. Unlike the
        /// sending log, no destination list is built; only the sender from receive_information is
        /// kept.
        /// </summary>
        private void ProcessJobLog(IEnumerable<STORE_JOB_LOG_ENTRY> result)
        {
            if (result == null)
            {
                return;
            }

            foreach (STORE_JOB_LOG_ENTRY jobLog_i in result)
            {
                if (jobLog_i.common != null)
                {
                    JobValue value = new JobValue((int)jobLog_i.common.job_number, this.modelName, this.jobListType);

                    // The device account name others-department is shown as Other.
                    value.AccountName = jobLog_i.common.account_name == "others-department" ? "Other" : jobLog_i.common.account_name;

                    // If either time fails to format, both are replaced by epoch values one second
                    // apart, overwriting an end time that had already formatted.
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

                    // The detail code is rewritten on the entry before parsing: Finish always
                    // becomes 200, while Cancel and Error map to 300 and 500 only when the detail
                    // is 0, otherwise their own code is used. A detail that will not parse, or a
                    // failing lookup, gives the raw key job_code_other.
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
                        if (jobLog_i.detail.scan_color_modeSpecified)
                        {
                            value.ColorMode = this.GetColorModeKey(jobLog_i.detail.scan_color_mode);
                        }

                        if (jobLog_i.detail.receive_information != null)
                        {
                            value.SenderInfo = jobLog_i.detail.receive_information.destination;
                        }
                    }

                    // SenderInfo is never left null; an entry without detail or receive
                    // information ends with an empty string.
                    if (value.SenderInfo == null)
                    {
                        value.SenderInfo = string.Empty;
                    }

                    this.jobs.Add(value);
                }
            }
        }

        /// <summary>
        /// Reads the full log with no cap. Unsupport is not singled out, and the read must end with
        /// Disappear or it throws whatever number of jobs was collected.
        /// </summary>
        public override int GetAvailableRecordsCount()
        {
            this.jobs = new List<JobValue>();

            try
            {
                this.Login();

                create_store_job_log_enumerationRequest createEnumRequest = new create_store_job_log_enumerationRequest();
                createEnumRequest.number = 0;

                create_store_job_log_enumerationResponse createEnumResponse = this.logService.create_store_job_log_enumeration(createEnumRequest);
                if (createEnumResponse.result != RESULT_CODE_TYPE.Success)
                {
                    throw new JobOperatorException("Cannot get job list.");
                }

                get_store_job_log_listRequest getListRequest = new get_store_job_log_listRequest();
                getListRequest.enumeration = createEnumResponse.enumeration;

                get_store_job_log_listResponse getListResponse = this.logService.get_store_job_log_list(getListRequest);
                
                if (getListResponse.result == RESULT_CODE_TYPE.AuthenticationError)
                {
                    getListResponse = this.logService.get_store_job_log_list(getListRequest);
                }

                while (getListResponse.result == RESULT_CODE_TYPE.Success)
                {
                    this.ProcessJobLog(getListResponse.job_log);

                    getListResponse = this.logService.get_store_job_log_list(getListRequest);
                }

                if (getListResponse.result != RESULT_CODE_TYPE.Disappear)
                {
                    throw new JobOperatorException("Cannot get job list.");
                }

                // Reached only after Disappear, so the final batch is always appended before
                // closing.
                this.ProcessJobLog(getListResponse.job_log);

                destroy_store_job_log_enumerationRequest destroyEnumRequest = new destroy_store_job_log_enumerationRequest();
                destroyEnumRequest.enumeration = createEnumResponse.enumeration;
                this.logService.destroy_store_job_log_enumeration(destroyEnumRequest);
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
