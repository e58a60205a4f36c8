namespace OBROVIK.Utility.DomainModel.Connection
{
    /// <summary>
    /// Outcome of a connection test.
    /// </summary>
    public enum Status
    {
        OK,
        Connected,
        Success,
        Failed,
        Error,
        // Members the callers use.
        Successful
    }
}
