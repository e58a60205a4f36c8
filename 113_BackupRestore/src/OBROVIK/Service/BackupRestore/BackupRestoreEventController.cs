using Microsoft.Extensions.Logging;
using OBROVIK.Service.BackupRestore.Services;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.EventBase.Controllers;

namespace OBROVIK.Service.BackupRestore;

/// <summary>
/// Receives the application events the backup restore service subscribes to (TaskFinished, see
/// its activator) and passes them to the backup restore database service.
/// </summary>
[ApplicationRoute(typeof(global::BackupRestore.BackupRestoreServiceDescriptor))]
[UnhandledExceptionFilter(typeof(BackupRestoreEventController))]
public class BackupRestoreEventController : EventDependendController<BackupRestoreEventController>
{
    private readonly IBackupRestoreDbService _backupRestoreDbService;

    public BackupRestoreEventController(ILogger<BackupRestoreEventController> logger, IBackupRestoreDbService backupRestoreDbService)
        : base(logger)
    {
        _backupRestoreDbService = backupRestoreDbService;
    }

    protected override void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
    {
        if (applicationEvent.EventType == ApplicationEventType.TaskFinished)
        {
            _backupRestoreDbService.HandleTaskFinish(applicationEvent);
        }
    }
}
