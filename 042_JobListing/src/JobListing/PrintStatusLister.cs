/*
 * Lists jobs in the device's print job status through jobService, adding one part of the listing
 * on each GetViewJob call. GetViewJob first asks the base for a view. Only when that throws
 * JobOperatorException does it log in, fetch the next part of an enumeration kept in a field,
 * parse it into jobValues and ask the base again. A new enumeration is created only for AuthUser
 * callers and is destroyed when its final part is read, so other callers continue whichever
 * enumeration the field holds. Both count methods return the status count that the device reports.
 */
using System;
using System.Collections.Generic;
using static VELRITIX.AccessDevice.JobController.JobController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.JobController.Exceptions;
using VELRITIX.AccessDevice.JobController.ValueObjects;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.RESULT_CODE_TYPE;

namespace JobListing
{
    class PrintStatusLister : TypedJobOperator2
    {
        /// <summary>
        /// Holds the response of the last successful create call across GetViewJob calls, so that
        /// later parts are read from the same enumeration. It is set to null when a create fails
        /// and is not cleared by the destroy call.
        /// </summary>
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.create_print_job_status_enumerationResponse create_print_job_status_enumeration_iResult;
        public PrintStatusLister(AdaptorParams jobAdaptorParams, string eipAppName)
            : base(jobAdaptorParams, eipAppName, JobListTypes.PrintStatus) { }

        /// <summary>
        /// When the base can build a view, that view is returned directly and no Login takes place.
        /// Only a JobOperatorException from the base leads to fetching more data.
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

                // Only AuthUser callers create a new enumeration, sending number 16. A failed
                // create clears the field and throws.
                if (userType == (int)UserTypeEnum.AuthUser)
                {
                    VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.create_print_job_status_enumerationRequest request =
                        new VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.create_print_job_status_enumerationRequest();
                    request.number = 16;

                    this.create_print_job_status_enumeration_iResult =
                        this.jobService.create_print_job_status_enumeration(request);

                    if (this.create_print_job_status_enumeration_iResult.result != RESULT_CODE_TYPE.successful)
                    {
                        this.create_print_job_status_enumeration_iResult = null;
                        throw new JobOperatorException("Cannot get job list.");
                    }
                }

                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.get_print_job_status_listRequest request1 =
                    new VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.get_print_job_status_listRequest();
                // The stored enumeration is used here. For a caller that is not AuthUser, this is
                // whatever the last AuthUser call created.
                request1.enumeration = this.create_print_job_status_enumeration_iResult.enumeration;

                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.get_print_job_status_listResponse response1 =
                                        this.jobService.get_print_job_status_list(request1);

                // A wait result is sent again at once, with no delay and no limit on retries.
                while (response1.result == RESULT_CODE_TYPE.wait)
                {
                    response1 = this.jobService.get_print_job_status_list(request1);
                }

                // Each call parses exactly one part that is not a wait. Both successful and
                // final_part responses carry entries, and any other result throws.
                if (response1.result == RESULT_CODE_TYPE.successful || response1.result == RESULT_CODE_TYPE.final_part)
                    this.ParseStatusInfo(response1.job_status);
                else
                    throw new JobOperatorException("Cannot get job list.");

                // Only the final part destroys the enumeration. After a successful part, the
                // handle stays in the field for the next call to continue.
                if (response1.result == RESULT_CODE_TYPE.final_part)
                {
                    VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.destroy_print_job_status_enumerationRequest request7 =
                        new VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.destroy_print_job_status_enumerationRequest();
                    request7.enumeration = this.create_print_job_status_enumeration_iResult.enumeration;

                    this.jobService.destroy_print_job_status_enumeration(request7);
                }
            }
            catch (Exception ex)
            {
                // A JobControllerException is rethrown unchanged. Any other exception becomes a
                // JobOperatorException with the generic message.
                if (ex is JobControllerException)
                    throw ex;
                else
                    throw new JobOperatorException("Cannot get job list.");
            }
            finally
            {
                this.Logout(); //close controller connection
            }

            // The base is asked again after jobValues has received this part. This call sits
            // outside any try block, so an exception it throws reaches the caller unchanged.
            return base.GetViewJob(userType);
        }

        /// <summary>
        /// Returns the print job status count as the device reports it. Exceptions that are not
        /// JobControllerException become the generic JobOperatorException.
        /// </summary>
        public override int GetRecordsCount()
        {
            try
            {
                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.get_print_job_status_countRequest request =
                    new VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.get_print_job_status_countRequest();

                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.get_print_job_status_countResponse response =
                    this.jobService.get_print_job_status_count(request);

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
        /// Sends the same count request as GetRecordsCount and returns the reported count
        /// unchanged.
        /// </summary>
        public override int GetAvailableRecordsCount()
        {
            try
            {
                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.get_print_job_status_countRequest request =
                    new VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.get_print_job_status_countRequest();

                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.get_print_job_status_countResponse response =
                    this.jobService.get_print_job_status_count(request);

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
        /// Adds to jobValues one JobValue for each status entry whose common part is not null. A
        /// null array adds nothing. Unlike the log parsing, this sets no end time, and jobValues is
        /// not reset here.
        /// </summary>
        private void ParseStatusInfo(IEnumerable<VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.PRINT_JOB_STATUS_ENTRY> statusArray)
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
                        // If the start time fails to format, midnight on 1 January 1970 is used,
                        // formatted with the current culture.
                        DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0);
                        jobValue.StartTimeString = startTime.ToString();
                    }

                    try
                    {
                        // The status enum is cast to its integer value for GetJobStatus, and any
                        // failure in that lookup yields Undefined error.
                        jobValue.JobStatus = this.GetJobStatus((int)status.common.status);
                    }
                    catch
                    {
                        jobValue.JobStatus = "Undefined error";
                    }

                    jobValue.TotalPages = status.common.pages;
                    // The job kind is passed to the resource-key lookup as its enum name in text.
                    jobValue.Type = this.GetJobTypeResourceKey(status.common.job_kind.ToString());

                    jobValue.UserName = status.common.user_name;
                    jobValue.FileName = status.common.job_name;

                    if (status.detail != null)
                    {
                        // The colour mode is also passed as its enum name in text.
                        jobValue.ColorMode = this.GetColorResourceKey(status.detail.print_color_mode.ToString());
                        jobValue.CompletedCopies = status.detail.complete_copies;
                        jobValue.CompletedPages = status.detail.complete_pages;
                        // copies is cast to int, while the completed counts are assigned as they
                        // are.
                        jobValue.Copies = (int)status.detail.copies;
                        jobValue.SenderInfo = string.Empty;

                        // Each receive destination records only its address and the job kind. No
                        // result or port is looked up for status entries.
                        if (status.detail.receive_information != null)
                            foreach (var receive_info in status.detail.receive_information)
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
