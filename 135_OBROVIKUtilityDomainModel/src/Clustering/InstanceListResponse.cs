namespace OBROVIK.Utility.DomainModel.Clustering
{
    /// <summary>
    /// InstanceListResponse.
    /// </summary>
    public class InstanceListResponse
    {
    }
}
