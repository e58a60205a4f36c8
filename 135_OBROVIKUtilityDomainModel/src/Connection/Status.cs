namespace OBROVIK.Utility.DomainModel.Connection
{
    /// <summary>
    /// Outcome of a connection test. The database managers report a reached server as Success and
    /// the start checks for Connected: one value.
    /// </summary>
    public enum Status
    {
        OK,
        Success,
        Connected = Success,
        Failed,
        Error,
        // Members the callers use.
        Successful
    }
}
