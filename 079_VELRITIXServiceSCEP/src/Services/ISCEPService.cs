using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.SCEPCertificates;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Package;
using VELRITIX.Utility.DomainModel.SystemConfiguration;
using Microsoft.AspNetCore.Http;

namespace VELRITIX.Service.SCEP.Services
{
    /// <summary>
    /// SCEP certificate work behind the SCEP controller and its polling job.
    /// </summary>
    public interface ISCEPService
    {
        /// <summary>
        /// Returns the id of the created import task, or null when none was created.
        /// </summary>
        Task<int?> CreateImportPackageTask(ImportPackageRequest request, string userLogin);
        Task<IEnumerable<UploadPackageResult>> UploadPackage(IFormFile package);
        /// <summary>
        /// Item1 is the error text (empty on success), Item2 the zip of the test certificates.
        /// </summary>
        Task<Tuple<string, Stream>> TestEnrollCertificate(ScepSettings scepSettings);
        Task<string> SaveCaCertificate(ScepSettings scepSettings);
        HttpStatusCode UnenrollCertificatesAndDropScepConfiguration(string userLogin);
        HttpStatusCode UnenrollCertificates(string userLogin);
        HttpStatusCode CleanCertificates();
        void EnrollDevices();
        SCEPCounters GetCertificateCounters();
        SCEPCounters GetCertificateCountersForDevices(string[] deviceIds);
        SCEPCounters GetCertificateCountersForView(int viewId);
        bool IsAnyDeviceEnrolled(string[] deviceIds);
        bool IsAnyDeviceEnrolledOnView(int viewId);
        Task CancelImport(int taskId);
        Task<ImportPackageStatus> GetImportTaskStatus(int taskId);
        Stream ExportSCEPDeviceCertificates(ExportSCEPCertificatesRequest request);
        /// <summary>
        /// interval is in minutes.
        /// </summary>
        void AdjustScepPollingSchedule(ScepPollingAction action, int interval);
        void ScheduleScepPollingTask();
    }
}
