namespace VELRITIX.Utility.DomainModel.Jobs.Enum
{
    /// <summary>
    /// Job list of a device that can be read. The numbers are those of the device job controller's
    /// JobListTypes (print, send, storage and timer status lists, then the print, send and storage
    /// logs), to which the job worker casts them.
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
