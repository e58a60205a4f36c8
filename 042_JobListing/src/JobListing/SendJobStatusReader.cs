/*
 * Pages through the device's current sending jobs using a SOAP job-status enumeration kept open
 * across calls. GetViewJob first asks the base class for the job at an index; if that throws a
 * JobOperatorException it logs in, fetches one more batch into jobValues and asks the base again.
 * Index 1 starts a fresh enumeration, later indexes reuse the one held in
 * currentEnumerationResponse, and the enumeration is destroyed on a Disappear answer or on an
 * error. The two count methods return the device's own job count.
 */
using System;
using System.Collections.Generic;
using static VELRITIX.AccessDevice.JobController.JobController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.JobController.ValueObjects;
using VELRITIX.AccessDevice.JobController.Exceptions;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement;

namespace JobListing
{
    internal class SendJobStatusReader : TypedJobOperator2
    {
        /// <summary>
        /// Holds the open enumeration between GetViewJob calls; null means none is open, the state
        /// DestroyEnumeration and a Disappear result leave behind.
        /// </summary>
        private create_send_job_status_enumerationResponse currentEnumerationResponse = null;

        public SendJobStatusReader(AdaptorParams adaptorParams, string waitListName)
            : base(adaptorParams, waitListName, VELRITIX.AccessDevice.JobController.JobController.JobListTypes.SendStatus)
        {
        }

        #region Public methods

        public override JobViewValue GetViewJob(int index)
        {
            try
            {
                return base.GetViewJob(index);
            }
            catch (JobOperatorException)
            { }

            try
            {
                this.Login();

                // Index 1 always restarts: any open enumeration is destroyed before a new one is
                // created, so returning to the first job rereads the list from the device. Other
                // indexes need an enumeration opened by an earlier index 1 call; without one the
                // null field makes the call fail and it ends as the generic JobOperatorException.
                if (index == 1)
                {
                    create_send_job_status_enumerationRequest createEnumRequest = new create_send_job_status_enumerationRequest();
                    createEnumRequest.number = 16;

                    this.DestroyEnumeration();

                    this.currentEnumerationResponse = this.jobService.create_send_job_status_enumeration(createEnumRequest);
                    if (this.currentEnumerationResponse.result != RESULT_CODE_TYPE.Success)
                    {
                        // Cleared so later calls do not reuse a handle the device refused.
                        this.currentEnumerationResponse = null;

                        throw new JobOperatorException("Cannot get job list.");
                    }
                }

                get_send_job_status_listRequest getListRequest = new get_send_job_status_listRequest();
                getListRequest.enumeration = this.currentEnumerationResponse.enumeration;

                get_send_job_status_listResponse getListResponse = this.jobService.get_send_job_status_list(getListRequest);

                // Retries once if the device returns AuthenticationError.
                if (getListResponse.result == RESULT_CODE_TYPE.AuthenticationError)
                {
                    getListResponse = this.jobService.get_send_job_status_list(getListRequest);
                }

                // Both Success and Disappear carry a batch of entries; only Disappear also marks
                // the end, after which the enumeration is destroyed and cleared so the next index
                // 1 call starts cleanly.
                if (getListResponse.result == RESULT_CODE_TYPE.Success ||
                    getListResponse.result == RESULT_CODE_TYPE.Disappear)
                {
                    this.ProcessSendJobList(getListResponse.job_status);
                }
                else
                {
                    throw new JobOperatorException("Cannot get job list.");
                }

                if (getListResponse.result == RESULT_CODE_TYPE.Disappear)
                {
                    destroy_send_job_status_enumerationRequest destroyEnumRequest = new destroy_send_job_status_enumerationRequest();
                    destroyEnumRequest.enumeration = this.currentEnumerationResponse.enumeration;

                    this.jobService.destroy_send_job_status_enumeration(destroyEnumRequest);
                    this.currentEnumerationResponse = null;
                }
            }
            catch (Exception ex)
            {
                // Any failure closes the enumeration first, so paging must begin again at index 1.
                this.DestroyEnumeration();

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

            // Looks the job up again now that the new batch has been appended to jobValues.
            return base.GetViewJob(index);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns the count reported by get_send_job_status_count directly, with no Login or
        /// Logout around the call and without touching jobValues; GetAvailableRecordsCount does the
        /// same.
        /// </summary>
        public override int GetRecordsCount()
        {
            try
            {
                return this.jobService.get_send_job_status_count(new get_send_job_status_countRequest()).count;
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
        }

        public override int GetAvailableRecordsCount()
        {
            try
            {
                return this.jobService.get_send_job_status_count(new get_send_job_status_countRequest()).count;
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
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The field is cleared before the device call so a failed destroy never leaves a stale
        /// handle behind, and any exception is swallowed so this can run inside catch blocks
        /// without replacing the original error.
        /// </summary>
        private void DestroyEnumeration()
        {
            if (this.currentEnumerationResponse == null)
            {
                return;
            }

            destroy_send_job_status_enumerationRequest destroyEnumRequest = new destroy_send_job_status_enumerationRequest();
            destroyEnumRequest.enumeration = this.currentEnumerationResponse.enumeration;
            this.currentEnumerationResponse = null;

            try
            {
                this.jobService.destroy_send_job_status_enumeration(destroyEnumRequest);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Appends a JobValue to jobValues for every entry with a common section; null batches and
        /// entries without one are skipped.
        /// </summary>
        private void ProcessSendJobList(IEnumerable<SEND_JOB_STATUS_ENTRY> result)
        {
            if (result == null)
            {
                return;
            }

            foreach (SEND_JOB_STATUS_ENTRY jobStatus_i in result)
            {
                if (jobStatus_i.common != null)
                {
                    JobValue value = new JobValue((int)jobStatus_i.common.job_number, this.modelName, this.jobListType);

                    value.AccountName = jobStatus_i.common.account_name == "others-department" ? "Other" : jobStatus_i.common.account_name;

                    // An unformattable start time falls back to the epoch string.
                    try
                    {
                        value.StartTimeString = FormatDateTime(jobStatus_i.common.start_time);
                    }
                    catch
                    {
                        DateTime unix = new DateTime(1970, 1, 1, 0, 0, 0);
                        value.StartTimeString = unix.ToString();
                    }

                    try
                    {
                        value.JobStatus = this.GetJobStatus((int)jobStatus_i.common.status);
                    }
                    catch
                    {
                        // On failure the status is the localized text for job_code_other, not the
                        // bare key.
                        value.JobStatus = TypedJobOperator2.GetLocalized("job_code_other");
                    }

                    value.TotalPages = jobStatus_i.common.pages;
                    value.Type = this.GetJobTypeResourceKey(jobStatus_i.common.job_kind.ToString());
                    value.UserName = jobStatus_i.common.user_name;
                    value.FileName = jobStatus_i.common.job_name;

                    // SenderInfo becomes an empty string only when the entry has detail; otherwise
                    // it keeps JobValue's initial value.
                    if (jobStatus_i.detail != null)
                    {
                        value.SenderInfo = string.Empty;

                        // Destinations are added only when receive_information is present, and
                        // each takes its type from the job's job_kind, so all destinations of one
                        // job share the same type.
                        if (jobStatus_i.detail.receive_information != null)
                        {
                            foreach (DESTINATION_ENTRY dest_i in jobStatus_i.detail.destination_infomation)
                            {
                                DestinationValue destVal = new DestinationValue();

                                destVal.Destination = dest_i.destination;
                                destVal.Type = this.GetJobTypeResourceKey(jobStatus_i.common.job_kind.ToString());

                                value.Destinations.Add(destVal);
                            }
                        }
                    }

                    if (value.Destinations == null)
                    {
                        value.DestinationsCount = 0;
                    }
                    else
                    {
                        value.DestinationsCount = value.Destinations.Count;
                    }

                    this.jobValues.Add(value);
                }
            }
        }

        #endregion
    }
}
