namespace OBROVIK.Utility.DomainModel.Event
{
    /// <summary>
    /// Application events passed between the services.
    /// </summary>
    public enum ApplicationEventType
    {
        TaskFinished,
        DevicesDeleted,
        MaintenanceStart,
        MaintenanceEvent,
        DevicesDiscovered,
        OBROVIKStarted,
        UserSessionBegin,
        PersisTaskFinished,
        TempTaskFinished,
        PersisTaskStarted,
        TempTaskStarted,
        GWDevicesDiscovered,
        GWReset,
        GWPollingCompleted,
        GWManualRegistered,
        GWCertificateAdded,
        GWCertificateDeleted,
        GWResolved,
        GWMaintenanceRestart,
        GWDeviceOfflineStatusChanged,
        OBROVIKStartEvent,
        OnDeviceReachable,
        EventQueryResult,
        EventRangeDiscoveryRequest,
        UpdateAdministratorInfo,
        NotifyPollingManager,
        SingleSignOn,
        NewDevicesScanned,
        Start,
        Shutdown,
        JobCompleted,
        JobAborted,
        DeviceRestartSucceeded,
        ShouldStopGW,
        NewDevicesDiscovered,
        NewGWDevicesDiscovered,
        RatingDecrease,
        GWManualRegistration,
        EventGWPollingCompleted,
        ObrovikStarted,
        DISCOVERY_NEW_RESOURCE,
        DISCOVERY_HASVERSION,
        // One event under the names its receivers use: any task (TaskFinish), a persistent task
        // (PersistTaskFinished) and a temporary one (TempTaskFinishedEvent, ApplicationTaskFinished).
        TaskFinish = TaskFinished,
        PersistTaskFinished = PersisTaskFinished,
        TempTaskFinishedEvent = TempTaskFinished,
        ApplicationTaskFinished = TempTaskFinished,
        // The polling manager's (057) name for the start notice that the rule manager (058) posts
        // to its subscribers once the program has started.
        ServiceStarted = OBROVIKStartEvent,
    }
}
