namespace OBROVIK.Utility.DomainModel.Service
{
    /// <summary>
    /// Groups of operation types; the data cleaner names its task after its group.
    /// </summary>
    public enum OperationCategory
    {
        Discovery,
        Download,
        Execute,
        ZtpExecute,
        ScheduleExecute,
        AdoptionExecute,
        Inventory,
        Firmware,
        DataCleanup,
    }
}
