namespace VELRITIX.Utility.DomainModel.Jobs.Enum
{
    /// <summary>
    /// Status of a job as the device reports it; the export casts the device's number to it. No
    /// caller names a member yet.
    /// </summary>
    public enum JobStatusType
    {
    }
}
