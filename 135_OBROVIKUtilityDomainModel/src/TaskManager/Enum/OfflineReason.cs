namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// OfflineReason values used across the services and workers.
    /// </summary>
    public enum OfflineReason
    {
        Unknown,
        NetworkOffline,
        SerialNumberMismatch,
        OtherUnknown,
        None,
    }
}
