/*
 * Reads the device's print job log through logService and turns each entry into a JobValue in the
 * jobs list. Both public methods run the same sequence: Login, create an enumeration, poll
 * get_print_job_log_list while the result is wait, read parts while the result is successful,
 * parse the closing final_part, destroy the enumeration, and Logout in a finally block.
 * GetRecordsCount stops reading once 100 or more entries are held, while GetAvailableRecordsCount
 * reads the whole log. ParseLogInfo does the per-entry mapping for both, and each method returns
 * the size of jobs afterwards.
 */
using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using static VELRITIX.AccessDevice.JobController.JobController;
using VELRITIX.AccessDevice.JobController.Exceptions;
using VELRITIX.AccessDevice.JobController.ValueObjects;
using JOB_RESULT_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation.JOB_RESULT_TYPE;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation.RESULT_CODE_TYPE;

namespace JobListing
{
    /// <summary>
    /// Print log lister that hands JobListTypes.PrintLog to its base and uses inherited members
    /// such as logService, modelName and the formatting and lookup helpers.
    /// </summary>
    class PrintLogLister : TypedJobOperator3
    {
        /// <summary>
        /// The notification flag goes to the base unchanged together with the PrintLog list type.
        /// </summary>
        public PrintLogLister(AdaptorParams jobAdaptorParams, string eipAppName, bool notification)
            : base(jobAdaptorParams, eipAppName, JobListTypes.PrintLog, notification) { }

        /// <summary>
        /// Rebuilds jobs and returns how many entries were read, stopping early once 100 or more
        /// are held. The cap is checked only after a whole part has been parsed, so the count can
        /// exceed 100. With parts of 40 entries the checks see 40, then 80, then 120, the loop
        /// breaks and 120 is returned.
        /// </summary>
        public override int GetRecordsCount()
        {
            // The list is replaced rather than appended to, so a repeated call does not count
            // entries from the previous listing.
            jobs = new List<JobValue>();
            try
            {
                Login();

                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation.create_print_job_log_enumerationRequest request = new global::VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation.create_print_job_log_enumerationRequest();
                // The number field is 16 here, while GetAvailableRecordsCount sends 0. Every later
                // call depends on the enumeration handle that comes back in the response.
                request.number = 16;
                create_print_job_log_enumerationResponse response = this.logService.create_print_job_log_enumeration(request);

                // A not_supported result gets its own message, so a device without this log type
                // can be told apart from a general failure. Any other unsuccessful result gets the
                // generic message.
                if (response.result != RESULT_CODE_TYPE.successful)
                {
                    if (response.result == RESULT_CODE_TYPE.not_supported)
                        throw new JobOperatorException("Cannot get Printing Jobs Log records. The current device may not support this type of job.");
                    else
                        throw new JobOperatorException("Cannot get job list.");
                }

                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation.get_print_job_log_listRequest request1 = new global::VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation.get_print_job_log_listRequest();
                request1.enumeration = response.enumeration;
                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation.get_print_job_log_listResponse response1 = this.logService.get_print_job_log_list(request1);

                // A wait result means the part is not ready yet. The same request is sent again at
                // once, with no delay and no retry limit, until some other result comes back.
                while (response1.result == RESULT_CODE_TYPE.wait)
                {
                    response1 = this.logService.get_print_job_log_list(request1);
                }

                while (response1.result == RESULT_CODE_TYPE.successful)
                {
                    this.ParseLogInfo(response1.job_log);

                    // After this break response1 is still successful, so the next two checks
                    // neither throw nor parse. Any parts not yet read are left when the
                    // enumeration is destroyed.
                    if (jobs.Count >= 100) break;

                    response1 = this.logService.get_print_job_log_list(request1);
                }

                // Ending without final_part is accepted only when the cap caused the break. A
                // failing result with fewer than 100 jobs throws here, so the destroy call below
                // is not reached.
                if (response1.result != RESULT_CODE_TYPE.final_part && jobs.Count < 100)
                    throw new JobOperatorException("Cannot get job list.");

                // The final_part response also carries entries, so it is parsed in the same way as
                // the successful parts.
                if (response1.result == RESULT_CODE_TYPE.final_part)
                    this.ParseLogInfo(response1.job_log);

                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation.destroy_print_job_log_enumerationRequest request3 =
                    new global::VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation.destroy_print_job_log_enumerationRequest();
                // The handle comes from the create response. The destroy call runs only when
                // nothing above has thrown.
                request3.enumeration = response.enumeration;
                this.logService.destroy_print_job_log_enumeration(request3);
            }
            catch (Exception ex)
            {
                // A JobControllerException is rethrown as it is. Any other exception type is
                // replaced by a JobOperatorException with the generic message.
                if (ex is JobControllerException)
                    throw ex;
                else
                    throw new JobOperatorException("Cannot get job list.");
            }
            finally
            {
                // This runs on success and on failure, so Logout is called even when an exception
                // leaves the method.
                this.Logout();
            }

            return jobs.Count;
        }

        /// <summary>
        /// Builds one JobValue for each log entry and appends it to jobs. A null array adds
        /// nothing, and an entry whose common part is null is skipped completely.
        /// </summary>
        private void ParseLogInfo(IEnumerable<PRINT_JOB_LOG_ENTRY> logArray)
        {
            if (logArray == null)
                return;

            foreach (var log in logArray)
            {
                if (log.common != null)
                {
                    JobValue jobValue = new JobValue((int)log.common.job_number, this.modelName, this.jobListType);
                    // The account name others-department is shown as Other. Every other value,
                    // null included, is copied unchanged.
                    jobValue.AccountName = log.common.account_name == "others-department" ? "Other" : log.common.account_name;
                    try
                    {
                        jobValue.EndTimeString = this.FormatDateTime(log.common.end_time);
                        jobValue.StartTimeString = this.FormatDateTime(log.common.start_time);
                    }
                    catch
                    {
                        // This fallback runs when either FormatDateTime call throws. It overwrites
                        // both strings, even an end time that was already formatted. The start is
                        // set to 00:00:00 and the end to one second later, both on 1 January 1970,
                        // and they are formatted with the current culture.
                        DateTime endTime = new DateTime(1970, 1, 1, 0, 0, 1);
                        DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0);
                        jobValue.EndTimeString = endTime.ToString();
                        jobValue.StartTimeString = startTime.ToString();
                    }

                    // Some results are rewritten to fixed detail codes before parsing, and the
                    // change is made on the log entry object itself. For example, cancelled with
                    // detail 7 becomes 200 whatever the detail was. Deleted with 0 becomes 300,
                    // but deleted with 5 keeps 5. Error_stopped with 0 becomes 500.
                    try
                    {
                        if (log.common.job_result == JOB_RESULT_TYPE.cancelled)
                        {
                            log.common.job_result_detail = "200";
                        }
                        else if (log.common.job_result == JOB_RESULT_TYPE.deleted && log.common.job_result_detail == "0")
                        {
                            log.common.job_result_detail = "300";
                        }
                        else if (log.common.job_result == JOB_RESULT_TYPE.error_stopped && log.common.job_result_detail == "0")
                        {
                            log.common.job_result_detail = "500";
                        }

                        // int.Parse throws on a null or non-numeric detail. Any exception from the
                        // parse or from GetJobStatusText results in job_code_other.
                        jobValue.JobStatus = this.GetJobStatusText(int.Parse(log.common.job_result_detail));
                    }
                    catch
                    {
                        jobValue.JobStatus = "job_code_other";
                    }

                    jobValue.TotalPages = log.common.pages;
                    jobValue.Type = this.GetJobTypeKey(log.common.job_kind);

                    jobValue.UserName = log.common.user_name;
                    jobValue.FileName = log.common.job_name;

                    // The detail fields are filled only when the detail block is present. Without
                    // it, ColorMode, the copy and completed counts and SenderInfo keep whatever
                    // JobValue starts with.
                    if (log.detail != null)
                    {
                        jobValue.ColorMode = this.GetColorModeKey(log.detail.print_color_mode);
                        jobValue.CompletedCopies = log.detail.complete_copies;
                        jobValue.CompletedPages = log.detail.complete_pages;
                        jobValue.Copies = log.detail.copies;
                        jobValue.SenderInfo = string.Empty;

                        if (log.detail.receive_information != null)
                            foreach (var destination in log.detail.receive_information)
                            {
                                DestinationValue destinationValue = new DestinationValue();
                                destinationValue.Destination = destination.destination;
                                // If the result lookup fails for one destination, only that
                                // destination gets Undefined error; the rest of the job is
                                // unaffected.
                                try { destinationValue.JobResult = this.GetJobCodeKey(destination.destination_result.ToString()); }
                                catch { destinationValue.JobResult = "Undefined error"; }
                                // The port is looked up only when the specified flag is set.
                                // Otherwise fax_port_kind is ignored and an empty port is stored.
                                if (destination.fax_port_kindSpecified == true)
                                    destinationValue.Port = this.GetFaxPortName(destination.fax_port_kind);
                                else
                                    destinationValue.Port = string.Empty;
                                // Each destination takes its type from the job's own kind.
                                destinationValue.Type = this.GetJobTypeKey(log.common.job_kind);
                                jobValue.Destinations.Add(destinationValue);
                            }
                    }

                    if (jobValue.Destinations == null)
                        jobValue.DestinationsCount = 0;
                    else
                        jobValue.DestinationsCount = jobValue.Destinations.Count;

                    jobs.Add(jobValue);
                }
            }
        }

        /// <summary>
        /// Runs the same sequence as GetRecordsCount but sends number 0 and has no 100 cap, so
        /// every successful part is read. For parts of 40 and 40 followed by a final_part of 10,
        /// jobs ends with 90 entries and 90 is returned.
        /// </summary>
        public override int GetAvailableRecordsCount()
        {
            jobs = new List<JobValue>();

            try
            {
                Login();
                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation.create_print_job_log_enumerationRequest request = new global::VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation.create_print_job_log_enumerationRequest();
                // The create request sends 0 in the number field here, where GetRecordsCount sends
                // 16.
                request.number = 0;
                create_print_job_log_enumerationResponse response = this.logService.create_print_job_log_enumeration(request);

                if (response.result != RESULT_CODE_TYPE.successful)
                    throw new JobOperatorException("Cannot get job list.");

                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation.get_print_job_log_listRequest request1 = new global::VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation.get_print_job_log_listRequest();
                request1.enumeration = response.enumeration;
                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation.get_print_job_log_listResponse response1 = this.logService.get_print_job_log_list(request1);

                while (response1.result == RESULT_CODE_TYPE.wait)
                {
                    response1 = this.logService.get_print_job_log_list(request1);
                }

                while (response1.result == RESULT_CODE_TYPE.successful)
                {
                    this.ParseLogInfo(response1.job_log);

                    response1 = this.logService.get_print_job_log_list(request1);
                }

                // Any result other than final_part after the loop throws, so the parse below
                // always sees the final part.
                if (response1.result != RESULT_CODE_TYPE.final_part)
                    throw new JobOperatorException("Cannot get job list.");

                this.ParseLogInfo(response1.job_log);

                VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation.destroy_print_job_log_enumerationRequest request3 =
                    new global::VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation.destroy_print_job_log_enumerationRequest();
                request3.enumeration = response.enumeration;
                // The destroy call uses the handle from the create response and runs only when
                // nothing above has thrown.
                this.logService.destroy_print_job_log_enumeration(request3);
            }
            catch (Exception ex)
            {
                // A JobControllerException passes through unchanged. Every other exception type
                // becomes the generic JobOperatorException.
                if (ex is JobControllerException)
                    throw ex;
                else
                    throw new JobOperatorException("Cannot get job list.");
            }
            finally
            {
                this.Logout();
            }

            return jobs.Count;
        }
    }
}
