namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// DiscoveryBaseInfo.
    /// </summary>
    public class DiscoveryBaseInfo
    {
    }
}
