/*
 * Turns SCEP requests into task-manager tasks or into direct data-access calls. Work on devices
 * (package import, polling) is scheduled with one operation per device id, and system-wide work
 * (unenrolment, clean-up) with a single System target. Every task goes through ScheduleTask with
 * the same persistent, run-now settings. Upload and export build zips in memory through
 * IZipService, and both CA chain methods share GetValidCaChain and return any exception as a
 * message instead of throwing. Polling jobs live in the scheduler and in the data access job table
 * together, so AdjustScepPollingSchedule must cancel the old jobs before it clears that table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.SCEP.Scheduler.Abstract;
using VELRITIX.Service.SystemConfiguration.Services.Abstract;
using VELRITIX.Utility.Communication.Clients.Scep;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using VELRITIX.Utility.DomainModel.SCEPCertificates;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Exceptions;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Package;
using VELRITIX.Utility.DomainModel.SystemConfiguration;
using VELRITIX.Worker.SCEP.Services;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.SCEP.Services
{
    /// <summary>
    /// The SCEP service behind its controller and polling job: it schedules the SCEP worker's
    /// operations (package import, unenrolment, clean-up, polling) as tasks, reads the SCEP
    /// certificates and polling jobs that IScepDataAccess keeps, and reads the CA chain of the
    /// configured SCEP server.
    /// </summary>
    public class SCEPService : ISCEPService
    {
        /// <summary>
        /// Holds lower-case values only; UploadPackage lower-cases each entry's extension before
        /// the lookup, so "A.PFX" counts as valid and "notes.txt" does not.
        /// </summary>
        private static readonly string[] CertificateExtensions = { ".pfx", ".p12" };

        private readonly ILogger<SCEPService> logger;
        private readonly ITaskManagerClient taskClient;
        private readonly IFileStorage fileStorage;
        private readonly IZipService zipService;
        private readonly IScepDataAccess scepDataAccess;
        /// <summary>
        /// This class uses it only in EnrollDevices, which runs the enrolment check in this process
        /// instead of scheduling a task.
        /// </summary>
        private readonly ISCEPWorkerService workerService;
        /// <summary>
        /// Holds the timer jobs; the job ids and intervals that scepDataAccess keeps must stay in
        /// step with it (see AdjustScepPollingSchedule).
        /// </summary>
        private readonly IScepPollingScheduler pollingScheduler;

        public SCEPService(ILogger<SCEPService> logger, ITaskManagerClient taskClient, IFileStorage fileStorage, IZipService zipService,
            IScepDataAccess scepDataAccess, ISCEPWorkerService workerService, IScepPollingScheduler pollingScheduler)
        {
            this.logger = logger;
            this.taskClient = taskClient;
            this.fileStorage = fileStorage;
            this.zipService = zipService;
            this.scepDataAccess = scepDataAccess;
            this.workerService = workerService;
            this.pollingScheduler = pollingScheduler;
        }

        /// <summary>
        /// One ImportCertificatePackage operation on every device: each device takes the
        /// package's certificate that matches the one it holds.
        /// </summary>
        public async Task<int?> CreateImportPackageTask(ImportPackageRequest request, string userLogin)
        {
            // Targets every device, fetched through IoC on each call; when there is none, no task
            // is scheduled and null is returned, so callers must tell null apart from a task id.
            var deviceIds = IoC.Instance().Get<IDeviceDataAccess>().GetDeviceBaseInfoLight().Select(d => d.DeviceId).ToList();
            if (deviceIds.Count == 0)
            {
                logger.LogWarning("CreateImportPackageTask(): no device to import to");
                return null;
            }

            // The password is encrypted only when present; null or empty passes through unchanged.
            // AssignedProtocols starts as an empty list, not null.
            var parameters = new ImportCertificatePackageWorkerParams
            {
                PackageId = request.PackageId,
                Password = string.IsNullOrEmpty(request.Password) ? request.Password : EncryptWithRijndaelAlgorithm.Instance.Encrypt(request.Password),
                InstallSettings = new InstallSettings { AssignedProtocols = new List<AssignmentProtocolType>() }
            };
            // The parameters travel as JSON on the single operation, and the result is the task id
            // the task manager gives back.
            return await ScheduleTask("Import certificate package", OperationType.ImportCertificatePackage, userLogin,
                deviceIds.Select(id => new OperationTarget { Target = id, TargetType = TargetType.Device }), JsonConvert.SerializeObject(parameters));
        }

        /// <summary>
        /// Stores a zip of PKCS#12 certificates; one result for each file it holds.
        /// </summary>
        public async Task<IEnumerable<UploadPackageResult>> UploadPackage(IFormFile package)
        {
            // Only the file name is checked, case-insensitively (".ZIP" passes); the content is
            // first read by Extract.
            if (!string.Equals(Path.GetExtension(package.FileName), ".zip", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidPackageTypeException();
            }

            // The upload is copied into memory because the same bytes are read twice: once to list
            // the entries, once to store the zip.
            var content = new MemoryStream();
            await package.CopyToAsync(content);
            content.Position = 0;
            // Only the entry names (the dictionary keys) are kept; a zip with no entries is
            // refused before anything is stored.
            var files = zipService.Extract(content).Keys.ToList();
            if (files.Count == 0)
            {
                throw new InvalidDataException("The package holds no file.");
            }

            // Rewound again so that file storage gets the whole zip from its start after Extract
            // has read from the stream.
            content.Position = 0;
            // The zip is stored even when none of its entries is a certificate, and every result
            // carries the same stored file id as its PackageId.
            var stored = await fileStorage.StoreFile(new FileDescriptor { FileStream = content, FileType = FileType.CUSTOM, FriendlyFileName = package.FileName });
            return files.Select(name => new UploadPackageResult
            {
                PackageId = stored.UniqueFileIdentifier,
                FileName = name,
                IsValidFile = CertificateExtensions.Contains(Path.GetExtension(name).ToLowerInvariant())
            }).ToList();
        }

        /// <summary>
        /// Reads the CA chain of the server the settings name; the chain as a zip of its
        /// certificates, or the reason it could not be had.
        /// </summary>
        public async Task<Tuple<string, Stream>> TestEnrollCertificate(ScepSettings scepSettings)
        {
            try
            {
                // Exceptions from the SCEP client are not handled here; the catch below turns them
                // into the returned message.
                var chain = await GetValidCaChain(scepSettings);
                if (chain == null)
                {
                    // An empty string with a stream means success; a message with null means
                    // failure, whether the chain was missing, invalid or the call threw.
                    return Tuple.Create<string, Stream>("The SCEP server's CA chain is not valid.", null);
                }

                var zip = new MemoryStream();
                using (var writer = zipService.CreateZipWriter(zip))
                {
                    foreach (var certificate in chain)
                    {
                        // Each certificate is exported without its private key
                        // (X509ContentType.Cert) and named by its thumbprint, so the same
                        // certificate twice gives the same entry name twice.
                        writer.Add($"{certificate.Thumbprint}.cer", new MemoryStream(certificate.Export(X509ContentType.Cert)));
                    }
                }
                // Rewound after the writer's block ends, so the caller reads the zip from its
                // start.
                zip.Position = 0;
                return Tuple.Create(string.Empty, (Stream)zip);
            }
            catch (Exception ex)
            {
                logger.LogWarning($"TestEnrollCertificate(): {ex.Message}");
                return Tuple.Create<string, Stream>(ex.Message, null);
            }
        }

        /// <summary>
        /// Keeps the CA chain of the server the settings name, when it is valid; empty when kept,
        /// else the reason (the system configuration service's SCEP settings save takes a non-empty
        /// answer as a failed validation).
        /// </summary>
        public async Task<string> SaveCaCertificate(ScepSettings scepSettings)
        {
            try
            {
                // The chain is kept only when the fetch succeeds and IsValidCaChain accepts it;
                // otherwise nothing is saved.
                var chain = await GetValidCaChain(scepSettings);
                if (chain == null)
                {
                    return "The SCEP server's CA chain is not valid.";
                }

                IoC.Instance().Get<ISystemSecurityService>().SaveScepCaChain(chain);
                return string.Empty;
            }
            catch (Exception ex)
            {
                logger.LogWarning($"SaveCaCertificate(): {ex.Message}");
                return ex.Message;
            }
        }

        public HttpStatusCode UnenrollCertificatesAndDropScepConfiguration(string userLogin)
        {
            // Runs directly against the data access, not as a task, and logs the count it returns;
            // the answer is OK whatever that count is.
            logger.LogDebug($"UnenrollCertificatesAndDropScepConfiguration(): {scepDataAccess.UnenrollAllCertificatesAndDropScepConf()} certificates unenrolled");
            return HttpStatusCode.OK;
        }

        /// <summary>
        /// Schedules the unenrolment of every certificate (the worker's UnenrollCertificatesFromSystem).
        /// </summary>
        public HttpStatusCode UnenrollCertificates(string userLogin)
        {
            // SystemTask waits for the task manager and maps a positive task id to OK and anything
            // else to InternalServerError.
            return SystemTask("Unenroll SCEP certificates", OperationType.UnenrollCertificatesFromSystem, userLogin);
        }

        public HttpStatusCode CleanCertificates()
        {
            // Scheduled under the fixed user "System", since this call has no login.
            return SystemTask("Clean up expired SCEP certificates", OperationType.CleanUpExpiredCertificates, "System");
        }

        public void EnrollDevices()
        {
            // Runs synchronously in this process; the counters are only logged and nothing is
            // returned.
            var counters = workerService.CheckAndEnrollAllDevices();
            logger.LogDebug($"EnrollDevices(): {JsonConvert.SerializeObject(counters)}");
        }

        public SCEPCounters GetCertificateCounters()
        {
            return scepDataAccess.GetCertificateCounters();
        }

        public SCEPCounters GetCertificateCountersForDevices(string[] deviceIds)
        {
            return scepDataAccess.GetCertificateCounters(deviceIds);
        }

        public SCEPCounters GetCertificateCountersForView(int viewId)
        {
            // A view that does not exist resolves to no device ids, and the empty array is passed
            // on to the data access.
            return scepDataAccess.GetCertificateCounters(ViewDeviceIds(viewId));
        }

        public bool IsAnyDeviceEnrolled(string[] deviceIds)
        {
            return scepDataAccess.IsAnyDeviceEnrolled(deviceIds);
        }

        public bool IsAnyDeviceEnrolledOnView(int viewId)
        {
            return scepDataAccess.IsAnyDeviceEnrolled(ViewDeviceIds(viewId));
        }

        /// <summary>
        /// The task manager cancels a task by deleting it.
        /// </summary>
        public async Task CancelImport(int taskId)
        {
            await taskClient.DeleteTask(taskId);
        }

        /// <summary>
        /// The import task's progress and its device operations counted by their end: successful,
        /// skipped (no installation required) or failed.
        /// </summary>
        public async Task<ImportPackageStatus> GetImportTaskStatus(int taskId)
        {
            // Missing task details give null rather than an empty status.
            var details = await taskClient.GetTaskDetailsWithResult(taskId);
            if (details?.TaskDetails == null)
            {
                return null;
            }

            // Missing device or operation lists count as empty, so a task with no results gives
            // all counts zero.
            var operations = (details.DeviceOperations ?? new List<DeviceOperationsDetails>())
                .SelectMany(d => d.OperationDetails ?? new List<OperationResult>()).ToList();
            // A skipped operation is one whose result JSON holds the name
            // CERTIFICATE_INSTALLATION_NOT_REQUIRED, and these are subtracted from the Succeeded
            // count. Example: 10 operations, 7 Succeeded (2 of them marked) and 1 Failed give
            // Successful 5, Skipped 2, Failed 1, Total 10, with the other 2 in neither status.
            var skipped = operations.Count(o => o.ResultJson?.Contains(nameof(OperationStatusInfo.CERTIFICATE_INSTALLATION_NOT_REQUIRED)) == true);
            var successful = operations.Count(o => o.Status == OperationStatus.Succeeded) - skipped;
            return new ImportPackageStatus
            {
                StatusResult = new TaskStatusResult { PercentageDone = details.TaskDetails.PercentageDone },
                Successful = successful,
                Skipped = skipped,
                Failed = operations.Count(o => o.Status == OperationStatus.Failed),
                Total = operations.Count
            };
        }

        /// <summary>
        /// A zip of the enrolled device certificates, each a PKCS#12 file under the given password.
        /// </summary>
        public Stream ExportSCEPDeviceCertificates(ExportSCEPCertificatesRequest request)
        {
            var zip = new MemoryStream();
            using (var writer = zipService.CreateZipWriter(zip))
            {
                foreach (var certificate in scepDataAccess.GetSCEPCertificatesForExport())
                {
                    // Stored passwords are encrypted with the same helper that
                    // CreateImportPackageTask uses; an empty one is taken as no password.
                    var password = string.IsNullOrEmpty(certificate.Password) ? null : EncryptWithRijndaelAlgorithm.Instance.Decrypt(certificate.Password);
                    // The content is Base64 PKCS#12; Exportable is needed so the private key can
                    // be written out again below.
                    var x509 = new X509Certificate2(Convert.FromBase64String(certificate.Content), password, X509KeyStorageFlags.Exportable);
                    // Re-exported as PFX under the caller's password, so the exported files no
                    // longer use the stored password.
                    writer.Add($"{certificate.Thumbprint}.pfx", new MemoryStream(x509.Export(X509ContentType.Pfx, request.password)));
                }
            }
            zip.Position = 0;
            return zip;
        }

        /// <summary>
        /// Replaces the stored polling jobs: those kept are unscheduled, and on Start one job of the
        /// interval (minutes) is scheduled and kept.
        /// </summary>
        public void AdjustScepPollingSchedule(ScepPollingAction action, int interval)
        {
            // The data access gives null, not an empty list, when no job is kept.
            var oldJobs = scepDataAccess.GetOldJobIds()?.Select(j => j.jobId).ToArray() ?? new string[0];
            // Old jobs are cancelled in the scheduler before the table is cleared, because their
            // ids are read from that table; clearing first would lose the ids needed to cancel
            // them.
            if (oldJobs.Length > 0)
            {
                pollingScheduler.CancelPollingJobs(oldJobs);
            }
            // Cleared on every call, so Stop, or Start with an interval of 0 or less, leaves no
            // polling job at all.
            scepDataAccess.ClearJobTable();

            if (action == ScepPollingAction.Start && interval > 0)
            {
                var jobId = pollingScheduler.SchedulePollingJob(interval);
                // The scheduler takes minutes and the table keeps seconds: an interval of 15 is
                // scheduled as 15 and stored as 900.
                scepDataAccess.InsertNewPollingJobs(jobId, interval * 60);
            }
        }

        /// <summary>
        /// The polling job's work: one ExecuteScepPollTask operation on each enrolled device.
        /// </summary>
        public void ScheduleScepPollingTask()
        {
            var deviceIds = scepDataAccess.GetSCEPEnrolledDevices();
            // Null or empty means no device is enrolled, and no task is created.
            if (deviceIds == null || deviceIds.Count == 0)
            {
                return;
            }

            // Made synchronous by waiting on the scheduling call; the operation carries no
            // parameters.
            ScheduleTask("SCEP polling", OperationType.ExecuteScepPollTask, "System",
                deviceIds.Select(id => new OperationTarget { Target = id, TargetType = TargetType.Device }), null).GetAwaiter().GetResult();
        }

        private async Task<X509Certificate2Collection> GetValidCaChain(ScepSettings scepSettings)
        {
            // Proxy settings are read only when the SCEP settings ask for a proxy; otherwise the
            // client gets null.
            var proxy = scepSettings.UseProxy ? IoC.Instance().Get<ISystemDataAccess>().GetProxySettings() : null;
            var client = new ScepClient(scepSettings.ServerAddress, scepSettings.ServerType, scepSettings.Timeout, proxy);
            var chain = await client.GetCaChain();
            // Null covers both a missing chain and one that IsValidCaChain rejects, and both
            // callers report the two cases with the same message.
            return chain != null && client.IsValidCaChain(chain) ? chain : null;
        }

        private string[] ViewDeviceIds(int viewId)
        {
            // GetView needs the current feature set, so the feature set is read first.
            var featureSet = IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet;
            var view = IoC.Instance().Get<IViewDataAccess>().GetView(viewId, featureSet);
            return view == null ? new string[0] : IoC.Instance().Get<IDeviceDataAccess>().GetDeviceIdsForView(view).ToArray();
        }

        private HttpStatusCode SystemTask(string name, OperationType operationType, string userLogin)
        {
            // A system-wide task has one target, the literal "System" with TargetType.System,
            // instead of device ids.
            var taskId = ScheduleTask(name, operationType, userLogin,
                new[] { new OperationTarget { Target = "System", TargetType = TargetType.System } }, null).GetAwaiter().GetResult();
            return taskId > 0 ? HttpStatusCode.OK : HttpStatusCode.InternalServerError;
        }

        private Task<int> ScheduleTask(string name, OperationType operationType, string userLogin, IEnumerable<OperationTarget> targets, string parameters)
        {
            // Every task is persistent, enabled, of type Configuration and triggered now, with one
            // operation of the given type; the name is also used as the description.
            return taskClient.ScheduleTask(new ScheduleTaskRequest
            {
                TaskName = name,
                Description = name,
                Operations = new List<Operation> { new Operation { Type = operationType, Parameters = parameters } },
                Targets = targets.ToList(),
                Persistent = true,
                IsEnabled = true,
                CreatedBy = userLogin,
                Schedule = TaskTrigger.Now,
                TaskType = TaskType.Configuration
            });
        }
    }
}
