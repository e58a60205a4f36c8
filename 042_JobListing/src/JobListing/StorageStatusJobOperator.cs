/*
 * Fetches the device's stored-job status list over the job SOAP service and turns each entry into
 * a JobValue for the listing. GetViewJob first asks the base class for the row; only when that
 * throws JobOperatorException does it log in, open an enumeration (for number 1) or reuse the
 * earlier one, poll the list until it stops reporting CODE_3, append the converted entries, and
 * ask the base class again. The enumeration handle in _enu is kept between calls, so row 1 has to
 * be requested before later rows. The two count methods query the device count directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement;
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.Exceptions;
using VELRITIX.AccessDevice.JobController.ValueObjects;

namespace JobListing;

internal class StorageStatusJobOperator : TypedJobOperator2
{
    /// <summary>
    /// Enumeration handle created on a call with number 1 and reused by later calls; set back to
    /// null when the device refuses to create it.
    /// </summary>
    private create_store_job_status_enumerationResponse _enu;
    public StorageStatusJobOperator(AdaptorParams parms, string modelName) : base(parms, modelName, JobController.JobListTypes.StorageStatus) 
    {
    }

    public override JobViewValue GetViewJob(int number)
    {
        // A row the base class already holds is returned without contacting the device; a
        // JobOperatorException here means the list has to be fetched.
        try
        {
            return base.GetViewJob(number);
        }
        catch (JobOperatorException)
        {
        }

        try
        {
            Login();
            if (number == 1) // first invoke (for properly LoginTime)
            {
                var reqenu = new create_store_job_status_enumerationRequest {number = 16};
                _enu = jobService.create_store_job_status_enumeration(reqenu);
                if (_enu.result != RESULT_CODE_TYPE.CODE_0)
                {
                    _enu = null;
                    throw new JobOperatorException("Cannot get job list.");
                }    
            }

            // For a number other than 1 this relies on _enu from an earlier call; if it is null,
            // reading its enumeration throws and the catch below reports Cannot get job list.
            var req = new get_store_job_status_listRequest {enumeration = _enu.enumeration};
            var res = jobService.get_store_job_status_list(req);

            // wait until getting all jobs
            while (res.result == RESULT_CODE_TYPE.CODE_3)
            {
                res = jobService.get_store_job_status_list(req);
            }

            // CODE_0 and CODE_4 both carry usable entries; CODE_4 also leads to destroying the
            // enumeration after the entries are converted, and any other code aborts with
            // JobOperatorException.
            if (res.result == RESULT_CODE_TYPE.CODE_0 || res.result == RESULT_CODE_TYPE.CODE_4)
            {
                CreateJobList(res.job_status);
            }
            else
            {
                throw new JobOperatorException("Cannot get job list.");
            }

            if (res.result == RESULT_CODE_TYPE.CODE_4)
            {
                var reqdes = new destroy_store_job_status_enumerationRequest() {enumeration = _enu.enumeration};
                jobService.destroy_store_job_status_enumeration(reqdes);
            }
        }
        catch (Exception ex)
        {
            // Exceptions of type JobControllerException propagate unchanged; anything else, such
            // as a null dereference or a SOAP fault, is replaced by a generic
            // JobOperatorException, and the finally block logs out in every case.
            if (ex is JobControllerException)
            {
                throw ex;
            }

            throw new JobOperatorException("Cannot get job list.");
        }
        finally
        {
            Logout();
        }

        // The base class is asked again now that CreateJobList has added the fetched entries.
        return base.GetViewJob(number);
    }

    /// <summary>
    /// Returns the count the device reports, without logging in; errors are handled as in
    /// GetViewJob.
    /// </summary>
    public override int GetRecordsCount()
    {
        try
        {
            var req = new get_store_job_status_countRequest();
            var res = jobService.get_store_job_status_count(req);
            return res.count;
        }
        catch (Exception ex)
        {
            if (ex is JobControllerException)
            {
                throw ex;
            }

            throw new JobOperatorException("Cannot get job list.");
        }
    }

    /// <summary>
    /// Sends the identical count request as GetRecordsCount, so both methods report the device's
    /// same count.
    /// </summary>
    public override int GetAvailableRecordsCount()
    {
        try
        {
            var req = new get_store_job_status_countRequest();
            var res = jobService.get_store_job_status_count(req);
            return res.count;
        }
        catch (Exception ex)
        {
            if (ex is JobControllerException)
            {
                throw ex;
            }

            throw new JobOperatorException("Cannot get job list.");
        }
    }
    #region Create Job List
    
    /// <summary>
    /// Converts each entry that has a common block into a JobValue and appends it to jobValues; a
    /// null sequence adds nothing, and entries whose common is null are skipped.
    /// </summary>
    private void CreateJobList(IEnumerable<STORE_JOB_STATUS_ENTRY> jobs)
    {
        if (jobs == null)
        {
            return;
        }

        foreach (var job in jobs)
        {
            if (job.common != null)
            {
                var item = new JobValue((int)job.common.job_number, modelName, jobListType);
                // The device's others-department account is shown as Other; any other name is
                // copied unchanged.
                item.AccountName = job.common.account_name == "others-department" ? "Other" : job.common.account_name;
                
                try
                {
                    item.StartTimeString = base.FormatDateTime(job.common.start_time);
                }
                catch
                {
                    // If the start time cannot be formatted, a fixed epoch value formatted with
                    // the current culture is shown instead.
                    var d = new DateTime(1970, 01, 01, 00, 00, 00);
                    item.StartTimeString = d.ToString();
                }

                try
                {
                    item.JobStatus = GetJobStatus((int)job.common.status);
                }
                catch
                {
                    // A status GetJobStatus cannot translate becomes the text Undefined error, so
                    // one bad entry does not fail the whole list.
                    item.JobStatus = "Undefined error";
                }

                item.TotalPages = job.common.pages;
                item.Type = GetJobTypeResourceKey(job.common.job_kind.ToString());
                item.UserName = job.common.user_name;
                item.FileName = job.common.job_name;
                if (job.detail != null)
                {
                    // Entries with a detail block get an empty sender; otherwise SenderInfo keeps
                    // whatever JobValue starts with.
                    item.SenderInfo = string.Empty;
                }
                // Falls back to 0 when Destinations is null.
                item.DestinationsCount = item.Destinations != null ? item.Destinations.Count() : 0;
                this.jobValues.Add(item);
            }
        }
    }
    #endregion
}
