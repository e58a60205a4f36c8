/*
 * Handles a reserved task at its preprint stage: it downloads the document at the task's preprint
 * URL, stores it in file storage, and asks the TCP send-data service to schedule printing of the
 * stored file for the task's request id. Any exception from that chain is logged and swallowed,
 * and the upgrade sync job for the same task is scheduled afterwards either way, so preprint runs
 * before upgrade. When a task has changed, it restarts at the preprint job if preprinting is
 * enabled, otherwise at the upgrade job.
 */
using VELRITIX.Service.TCPSendData.Service.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security.Logger;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using VELRITIX.Utility.DomainModel.TcpSendData;
using NetGW.Service.Gateway.Service.Abstract;
using NetGW.Service.Gateway.DORDALIXSync.Jobs.ReservedJobs.Helpers;
using NetGW.Service.Gateway.DORDALIXSync.Jobs.ReservedJobs.Internal;
using NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface;
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister;
using NetGW.Utility.DomainModel.ReservedTasks;
using Quartz;
using System;
using System.Threading.Tasks;
using System.IO;

namespace NetGW.Service.Gateway.DORDALIXSync.Jobs.ReservedJobs
{
    public class PreprintSyncJob : BaseReservedTaskJob
    {
        private readonly IGatewayService gatewayService;
        private readonly IFileStorage fileStorage;
        private readonly ITcpSendDataService tcpSendDataService;
        private readonly IReservedTaskScheduler scheduler;
        private readonly ILogger<PreprintSyncJob> logger;

        /// <summary>
        /// Services are resolved from the global container, which keeps a parameterless
        /// constructor; a missing registration makes GetRequiredService throw here and the job
        /// cannot be created.
        /// </summary>
        public PreprintSyncJob()
        {
            var ioc = IoC.Instance();
            gatewayService = ioc.GetRequiredService<IGatewayService>();
            fileStorage = ioc.GetRequiredService<IFileStorage>();
            tcpSendDataService = ioc.GetRequiredService<ITcpSendDataService>();
            scheduler = ioc.GetRequiredService<IReservedTaskScheduler>();
            logger = ioc.GetRequiredService<ILogger<PreprintSyncJob>>();
        }

        public override ReservedTaskJobType ReservedJobType => 
            ReservedTaskJobType.SyncPreprint;

        public override async Task HandleReservedTask(IJobExecutionContext context, ReservedTask task)
        {
            // The failure is caught rather than rethrown so the upgrade scheduling below still
            // runs; a failed download or print request does not hold back the upgrade.
            try
            {
                await SchedulePreprintTask(task);
            }
            catch (Exception ex)
            {
                logger.SecureLogError(ex, $"The exception occured during schedule preprint task");
            }

            scheduler.ScheduleUpgradeSyncJob(task);
        }

        /// <summary>
        /// The new task's preprint flag picks the entry point again: enabled restarts from the
        /// preprint job, disabled goes straight to the upgrade job.
        /// </summary>
        public override Task HandleChangedReservedTask(IJobExecutionContext context, ReservedTask task, ReservedTask scheduledTask)
        {
            if (task.EnabledPreprinting())
            {
                scheduler.SchedulePreprintSyncJob(task);
            }
            else
            {
                scheduler.ScheduleUpgradeSyncJob(task);
            }

            return Task.CompletedTask;
        }

        private async Task SchedulePreprintTask(ReservedTask task)
        {
            // Can be null when the download returned no stream; the print request is then built
            // and sent with a null FileId.
            var preprintId = await DownloadPreprintDocument(task);
            var printRequest = new PrintRequest
            {
                FileId = preprintId,
                DeviceIds = task.Request.Id
            };
            logger.LogDebug("Schedule pre print task");
            await tcpSendDataService.SchedulePrintingTask(printRequest, null);
        }

        private async Task<string> DownloadPreprintDocument(ReservedTask task)
        {
            // The null-conditional chain yields a null URL if any step of the path is missing, and
            // that null is passed to the download call as is.
            var downloadUrl = task.Request?.ReservedTaskOperation?.FwUpgradeTa?.PreprintDownloadUrl;
            logger.LogDebug($"Download pre print document: \"{downloadUrl}\"");
            var preprintStream = await gatewayService.DownloadFileWithAuth(downloadUrl);
            logger.LogDebug($"Size pre print document: \"{preprintStream?.Length}\" bytes");

            // With no stream nothing is stored and null is returned to the caller.
            if (preprintStream != null)
            {
                var fileStoreResult = await fileStorage.StoreFile(new FileDescriptor
                {
                    FileStream = preprintStream,
                    FileType = FileType.PreprintAttachment,
                    FriendlyFileName = "reserved-task-print"
                });

                logger.LogDebug($"Pre print document id: \"{fileStoreResult.UniqueFileIdentifier}\"");

                return fileStoreResult.UniqueFileIdentifier;
            }
            return null;
        }
    }
}
