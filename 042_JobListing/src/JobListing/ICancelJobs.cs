/*
 * Declares one operation that cancels the jobs with the given IDs in one job list.
 */
namespace JobListing
{
    using System.Collections.Generic;
    using VELRITIX.AccessDevice.JobController;
    using VELRITIX.AccessDevice.JobController.ValueObjects;

    internal interface ICancelJobs
    {
        bool CancelJobs(JobController.JobListTypes jobType, List<int> cancelIDJobs);
    }
}
