namespace VELRITIX.Service.Jobs.Services
{
    /// <summary>
    /// Job lists the service reads from a device; the numbers are those of the device job lists.
    /// </summary>
    public enum JobListTypes
    {
        PrintStatus = 2,
        SendStatus = 3,
        StoreStatus = 4,
        ScheduledStatus = 5,
        PrintLog = 6,
        SendLog = 7,
        StoreLog = 8
    }
}
