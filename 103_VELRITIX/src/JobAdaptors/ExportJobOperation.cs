/*
 * Exports the device's print, send or store job log as a UTF-8 CSV file and stores it through the
 * file storage service. The operation type fixed at construction selects both the log query and
 * the exporter, and the exporters differ in which columns they leave out. Log rows are sorted by
 * job number and flattened into one export row per destination before the exporter turns them into
 * CSV text. The result carries the stored file's unique identifier, while invalid input and any
 * exception end as failed results rather than propagating.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.SoapXmlWrappers;
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.ValueObjects;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Jobs;
using VELRITIX.Utility.DomainModel.Jobs.Enum;
using VELRITIX.Utility.DomainModel.Jobs.Export;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using VELRITIX.Worker.Jobs.Helpers;
using OBROVIK.Utility.Common.ImportExport;
using System.Linq;
using OBROVIK.Utility.DomainModel;

namespace JobAdaptors
{
    /// <summary>
    /// One instance exports exactly one log kind, chosen by the operation type given to the
    /// constructor.
    /// </summary>
    internal class ExportJobOperation : BaseAdaptor
    {
        private readonly ILogger<ExportJobOperation> _logger = IoC.Instance().Get<ILogger<ExportJobOperation>>();
        private readonly Lazy<IDeviceDataAccess> _deviceDataAccessLazy = IoC.Instance().GetLazy<IDeviceDataAccess>();
        /// <summary>
        /// File storage is resolved from the IoC container on first use, which happens only after
        /// the CSV text has been built.
        /// </summary>
        private readonly Lazy<IFileStorage> _fileStorageLazy = IoC.Instance().GetLazy<IFileStorage>();
        protected IDeviceDataAccess DeviceDataAccess => _deviceDataAccessLazy.Value;

        /// <summary>
        /// Must be one of the three export operation types. Any other value makes Execute throw
        /// inside its try and return a failure.
        /// </summary>
        private readonly OperationType _operationType;
        public ExportJobOperation(string ip, DeviceAdaptorParams deviceAdaptorParams, IJobController jobController, IDeviceController deviceController, IJobLogsDataAccess jobLogsDataAccess, Action<OperationProgressState> updateProgress, OperationType operationType) : base(ip, deviceAdaptorParams, jobController, deviceController, jobLogsDataAccess, updateProgress)
        {
            _operationType = operationType;
        }

        public override OperationExecutionResult Execute(string jsonPayload)
        {
            try
            {
                // A null payload fails before parsing. An empty or malformed one reaches the JSON
                // helper and, if that throws, the outer catch.
                if (jsonPayload is null)
                {
                    return TaskResultHelper.GetErrorResult(SubOperationType.ExportAllJobsToFile, OperationStatusInfo.Failed, "Empty export data");
                }

                var rows = new List<JobValueItem>();
                ExportJobParameters? exportJobParameters = JsonHelpers.CreateFromJsonString<ExportJobParameters>(jsonPayload);

                // MaxEntries must lie in 1 to 10000 inclusive; 0 or 10001 fail with the same
                // message as a missing payload.
                if (exportJobParameters.MaxEntries < 1 || exportJobParameters.MaxEntries > 10000)
                {
                    return TaskResultHelper.GetErrorResult(SubOperationType.ExportAllJobsToFile, OperationStatusInfo.Failed, "Empty export data");
                }

                string exportData;
                string friendlyPrintJobFileName;

                switch (_operationType)
                {
                    case OperationType.ExportDevicePrintJobs:
                        {
                            // deviceName comes from BaseAdaptor, and the limit caps how many log
                            // rows are read for this device.
                            rows = jobLogsDataAccess.GetPrintJobLogByLimit(deviceName, exportJobParameters.MaxEntries);
                            // The lambda only forwards to BuildExportModel, so the exporter
                            // receives rows that are already sorted and flattened.
                            exportData = new PrinJobExporter(exportJobParameters.UserLanguage)
                                .Export(ConvertToExportJobModels(rows, (job, dest) => BuildExportModel(job, dest)));
                            friendlyPrintJobFileName = "ExportPrintJob.csv";
                        }
                        break;

                    case OperationType.ExportDeviceSendJobs:
                        {
                            rows = jobLogsDataAccess.GetSendJobLogByLimit(deviceName, exportJobParameters.MaxEntries);
                            exportData = new SendJobExporter(exportJobParameters.UserLanguage)
                                .Export(ConvertToExportJobModels(rows, (job, dest) => BuildExportModel(job, dest)));
                            friendlyPrintJobFileName = "ExportSendJob.csv";
                        }
                        break;

                    case OperationType.ExportDeviceStoreJobs:
                        {
                            rows = jobLogsDataAccess.GetStoreJobLogByLimit(deviceName, exportJobParameters.MaxEntries);
                            exportData = new StoreJobExporter(exportJobParameters.UserLanguage)
                                .Export(ConvertToExportJobModels(rows, (job, dest) => BuildExportModel(job, dest)));
                            friendlyPrintJobFileName = "ExportStoreJob.csv";
                        }
                        break;

                    default:
                        // Caught by the catch below, so an unsupported type ends as a failed
                        // result with IgnoreRetrySettings set instead of escaping.
                        throw new InvalidOperationException($"Unsupported operation type: {_operationType}");
                }

                byte[] exportDataBytes = Encoding.UTF8.GetBytes(exportData);

                StoreFileResult storeFileResult;

                // GetPreamble returns the UTF-8 byte order mark, which is put in front of the CSV
                // bytes so the stored file begins with it. The stream is disposed once storing has
                // finished.
                using (Stream memoryStream = new MemoryStream(Encoding.UTF8.GetPreamble().Concat(exportDataBytes).ToArray()))
                {
                    // Result blocks until the asynchronous store completes; a failure there
                    // surfaces as an AggregateException and is handled by the same catch.
                    storeFileResult = _fileStorageLazy.Value.StoreFile(new FileDescriptor()
                    {
                        FileStream = memoryStream,
                        FileType = FileType.CSVExport,
                        FriendlyFileName = friendlyPrintJobFileName
                    }).Result;
                }

                // The stored file's unique identifier is the operation's output.
                return TaskResultHelper.GetOkResult(SubOperationType.ExportAllJobsToFile, storeFileResult.UniqueFileIdentifier);
            }
            catch (Exception ex)
            {
                _logger.LogError($"Exception caught during export job log items. Exception: {ex}");
                return new() { Status = OperationExecutionStatus.Failed, IgnoreRetrySettings = true };
            }
        }
        /// <summary>
        /// Produces one model per destination, or a single model with a null destination when a job
        /// has an empty or null destination list. Example: job 7 with two destinations and job 3
        /// with none yield three rows, in the order job 3, then job 7 with its first destination,
        /// then job 7 with its second. A null jobs list throws.
        /// </summary>
        private List<ExportJobModel> ConvertToExportJobModels(
            List<JobValueItem> jobs,
            Func<JobValueItem, DestinationValueItem?, ExportJobModel> mapFunc)
        {
            var exportModels = new List<ExportJobModel>();

            foreach (var job in jobs.OrderBy(x => x.Number))
            {
                if (job.Destinations != null && job.Destinations.Any())
                {
                    foreach (var dest in job.Destinations)
                    {
                        exportModels.Add(mapFunc(job, dest));
                    }
                }
                else
                {
                    exportModels.Add(mapFunc(job, null));
                }
            }

            return exportModels;
        }

        /// <summary>
        /// Job fields are cast straight to the export enums. Destination type and status fall back
        /// to Unknown when there is no destination or the device value is not a defined enum
        /// member, and address and port stay null without a destination.
        /// </summary>
        private ExportJobModel BuildExportModel(JobValueItem job, DestinationValueItem? destination)
        {
            return new ExportJobModel
            {
                JobNumber = job.Number,
                Status = (JobStatusType)job.Status,
                JobType = (JobKindType)job.JobType,
                JobName = job.FileName,
                Username = job.UserName,
                AccountName = job.AccountName,
                StartTime = job.StartTime.ToString(),
                EndTime = job.EndTime.ToString(),
                OriginalPages = job.TotalPages,
                PrintedPages = job.CompletedPages,
                SenderInformation = job.SenderInfo,
                ColorMode = (ColorMode)job.ColorMode,
                Copies = job.Copies,
                NumberOfCompletedCopies = job.CompletedCopies,
                DestinationType = (destination != null && Enum.IsDefined(typeof(AddressType), destination.Type))
                                        ? (AddressType)destination.Type
                                        : AddressType.Unknown,
                DestinationAddress = destination?.Destination,
                PortNumber = destination?.Port,
                DestinationStatus = (destination != null && Enum.IsDefined(typeof(JobDestinationStatus), destination.JobResult))
                                        ? (JobDestinationStatus)destination.JobResult
                                        : JobDestinationStatus.Unknown,

            };
        }
    }
}
