namespace OBROVIK.Utility.DomainModel.Connection
{
    /// <summary>
    /// Outcome of a connection test.
    /// </summary>
    public enum Status
    {
        OK,
        Success,
        Failed,
        Error,
    }
}
