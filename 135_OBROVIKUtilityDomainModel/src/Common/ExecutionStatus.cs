namespace OBROVIK.Utility.DomainModel.Common
{
    /// <summary>
    /// Whether a requested action was carried out.
    /// </summary>
    public enum ExecutionStatus
    {
        Success,
        Failed,
    }
}
