/*
 * Declares job operations keyed by a device identifier: fetching job lists and their results,
 * exporting, cancelling and reading supported constraints. Most calls are asynchronous and return
 * a nullable int, while the int-keyed ExportJob overload returns a FileEntry.
 */
using VELRITIX.AccessDevice.JobController.ModelHandling;
using VELRITIX.Utility.DomainModel.Jobs;
using VELRITIX.Utility.DomainModel.Jobs.Enum;
using OBROVIK.Utility.FileStorage.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELRITIX.Service.Jobs.Services
{
    public interface IJobService
    {
        Task<int?> GetJobs(string deviceId, string createdBy, JobListTypes jobType);

        /// <summary>
        /// This call is synchronous and keyed by device and list type only, with no createdBy
        /// argument, unlike GetJobs.
        /// </summary>
        List<JobValueItem> GetJobsResult(string deviceId, JobListTypes jobType);

        /// <summary>
        /// This overload is keyed by a task id and yields a file entry instead of a nullable int.
        /// </summary>
        Task<FileEntry> ExportJob(int taskId);

        Task<int?> ExportJob(string deviceId, OBROVIK.Utility.DomainModel.Service.OperationType operationType, int maxEntries, string createdBy, string userLanguage);

        Task<int?> CancelJob(string deviceId, List<JobValueItem> selectedJobs, int JobType, string createdBy);

        List<SupportProperties> GetConstraints(string deviceId);
    }
}
