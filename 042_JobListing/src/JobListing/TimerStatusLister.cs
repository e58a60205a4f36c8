/*
 * Lists reservation jobs through jobService, adding one part of the listing on each GetViewJob
 * call. GetViewJob first returns the base view if it can. Only on a JobOperatorException does it
 * log in, create an enumeration for AuthUser callers, poll past wait results, parse one part into
 * jobValues and ask the base again. The create response is kept in a field so that later calls
 * continue the same enumeration, and the enumeration is destroyed once its final part arrives.
 * Both count methods return the reservation status count that the device reports.
 */
using System;
using System.Collections.Generic;
using static VELRITIX.AccessDevice.JobController.JobController;
using VELRITIX.AccessDevice.JobController.Exceptions;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.JobController.ValueObjects;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.RESULT_CODE_TYPE;

namespace JobListing
{
    class TimerStatusLister : TypedJobOperator2
    {
        /// <summary>
        /// Keeps the last successful create response between GetViewJob calls. It is nulled on a
        /// failed create and left in place after the destroy call.
        /// </summary>
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.create_reservation_job_status_enumerationResponse create_reservation_job_status_enumeration_iResult;
        public TimerStatusLister(AdaptorParams jobAdaptorParams, string eipAppName)
            : base(jobAdaptorParams, eipAppName, JobListTypes.TimerStatus) { }

        /// <summary>
        /// Returns the base view directly when the base can build one, without any Login. Data is
        /// fetched only after the base throws JobOperatorException.
        /// </summary>
        public override JobViewValue GetViewJob(int userType)
        {
            try
            {
                return base.GetViewJob(userType);
            }
            catch (JobOperatorException ex)
            {
                //Do nothing, continue with generating this list
            }

            try
            {
                this.Login();

                // A new enumeration is created only for AuthUser callers, with number 16. Other
                // callers read from the enumeration already stored in the field.
                if (userType == (int)UserTypeEnum.AuthUser)
                {
                    VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.create_reservation_job_status_enumerationRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.create_reservation_job_status_enumerationRequest();
                    request.number = 16;

                    this.create_reservation_job_status_enumeration_iResult =
                        this.jobService.create_reservation_job_status_enumeration(request);

                    // When the create result is not successful, the field is cleared before
                    // throwing, so a later non-AuthUser call finds null there.
                    if (this.create_reservation_job_status_enumeration_iResult.result != RESULT_CODE_TYPE.successful)
                    {
                        this.create_reservation_job_status_enumeration_iResult = null;
                        throw new JobOperatorException("Cannot get job list.");
                    }
                }

                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.get_reservation_job_status_listRequest request1 = new VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.get_reservation_job_status_listRequest();
                request1.enumeration = this.create_reservation_job_status_enumeration_iResult.enumeration;

                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.get_reservation_job_status_listResponse response1 =
                                        this.jobService.get_reservation_job_status_list(request1);

                // A wait result is retried at once with no limit on retries.
                while (response1.result == RESULT_CODE_TYPE.wait)
                {
                    response1 = this.jobService.get_reservation_job_status_list(request1);
                }

                // Only one part that is not a wait is read per call. Both successful and
                // final_part responses are parsed, and any other result throws.
                if (response1.result == RESULT_CODE_TYPE.successful || response1.result == RESULT_CODE_TYPE.final_part)
                    this.ParseStatusInfo(response1.job_status);
                else
                    throw new JobOperatorException("Cannot get job list.");

                // The enumeration is destroyed only after the final part. A successful part leaves
                // it open for the next call.
                if (response1.result == RESULT_CODE_TYPE.final_part)
                {
                    VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.destroy_reservation_job_status_enumerationRequest request7 =
                        new VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.destroy_reservation_job_status_enumerationRequest();
                    request7.enumeration = this.create_reservation_job_status_enumeration_iResult.enumeration;

                    this.jobService.destroy_reservation_job_status_enumeration(request7);
                }
            }
            catch (Exception ex)
            {
                // A JobControllerException passes through. Any other exception is replaced by the
                // generic JobOperatorException.
                if (ex is JobControllerException)
                    throw ex;
                else
                    throw new JobOperatorException("Cannot get job list.");
            }
            finally
            {
                this.Logout(); //close controller connection
            }

            // The base is called again once jobValues includes this part. An exception from this
            // call is not caught here.
            return base.GetViewJob(userType);
        }

        /// <summary>
        /// Returns the reported reservation status count. Exceptions that are not
        /// JobControllerException become the generic JobOperatorException.
        /// </summary>
        public override int GetRecordsCount()
        {
            try
            {
                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.get_reservation_job_status_countRequest request =
                    new VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.get_reservation_job_status_countRequest();

                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.get_reservation_job_status_countResponse response =
                    this.jobService.get_reservation_job_status_count(request);

                return response.count;
            }
            catch (Exception ex)
            {
                if (ex is JobControllerException)
                    throw ex;
                else
                    throw new JobOperatorException("Cannot get job list.");
            }
        }

        /// <summary>
        /// Sends the same count request as GetRecordsCount and returns its count unchanged.
        /// </summary>
        public override int GetAvailableRecordsCount()
        {
            try
            {
                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.get_reservation_job_status_countRequest request =
                    new VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.get_reservation_job_status_countRequest();

                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.get_reservation_job_status_countResponse response =
                    this.jobService.get_reservation_job_status_count(request);

                return response.count;
            }
            catch (Exception ex)
            {
                if (ex is JobControllerException)
                    throw ex;
                else
                    throw new JobOperatorException("Cannot get job list.");
            }
        }

        /// <summary>
        /// Adds to jobValues one JobValue for each reservation entry whose common part is not null,
        /// and a null array adds nothing. The detail block here supplies only destinations, so
        /// ColorMode and the copy counts keep whatever JobValue starts with.
        /// </summary>
        private void ParseStatusInfo(IEnumerable<VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.RESERVATION_JOB_STATUS_ENTRY> statusArray)
        {
            if (statusArray == null)
                return;

            foreach (var status in statusArray)
            {
                if (status.common != null)
                {
                    JobValue jobValue = new JobValue((int)status.common.job_number, this.modelName, this.jobListType);
                    // The account name others-department is displayed as Other, and any other
                    // value is copied unchanged.
                    jobValue.AccountName = status.common.account_name == "others-department" ? "Other" : status.common.account_name;
                    try
                    {
                        jobValue.StartTimeString = this.FormatDateTime(status.common.start_time);
                    }
                    catch
                    {
                        // A start time that cannot be formatted is replaced by midnight on 1
                        // January 1970, formatted with the current culture.
                        DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0);
                        jobValue.StartTimeString = startTime.ToString();
                    }

                    try
                    {
                        // The status enum is cast to int for the lookup, and any failure there
                        // results in Undefined error.
                        jobValue.JobStatus = this.GetJobStatus((int)status.common.status);
                    }
                    catch
                    {
                        jobValue.JobStatus = "Undefined error";
                    }

                    jobValue.TotalPages = status.common.pages;
                    jobValue.Type = this.GetJobTypeResourceKey(status.common.job_kind.ToString());

                    jobValue.UserName = status.common.user_name;
                    jobValue.FileName = status.common.job_name;

                    if (status.detail != null)
                    {
                        // SenderInfo is set to empty only when a detail block exists.
                        jobValue.SenderInfo = string.Empty;

                        // Destinations are read from destination_infomation. Each one stores its
                        // address and the job kind as text, with no result or port.
                        if (status.detail.destination_infomation != null)
                            foreach (var receive_info in status.detail.destination_infomation)
                            {
                                DestinationValue destinationValue = new DestinationValue();
                                destinationValue.Destination = receive_info.destination;
                                destinationValue.Type = this.GetJobTypeResourceKey(status.common.job_kind.ToString());
                                jobValue.Destinations.Add(destinationValue);
                            }
                    }

                    // DestinationsCount is 0 when Destinations is null and otherwise the list's
                    // Count.
                    jobValue.DestinationsCount = jobValue.Destinations != null ? jobValue.Destinations.Count : 0;

                    jobValues.Add(jobValue);
                }
            }
        }

    }


}
