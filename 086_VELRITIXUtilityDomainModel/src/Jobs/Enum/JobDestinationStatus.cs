namespace VELRITIX.Utility.DomainModel.Jobs.Enum
{
    /// <summary>
    /// Result of a job destination as the device reports it; the export casts the device's number
    /// to it when the number is a member, else takes Unknown. Unknown is -1, clear of the device's
    /// numbers.
    /// </summary>
    public enum JobDestinationStatus
    {
        Unknown = -1
    }
}
