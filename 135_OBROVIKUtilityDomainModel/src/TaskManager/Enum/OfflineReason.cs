namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// Why a device is offline.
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
