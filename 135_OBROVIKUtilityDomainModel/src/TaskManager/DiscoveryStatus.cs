namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// DiscoveryStatus.
    /// </summary>
    public class DiscoveryStatus
    {
    }
}
