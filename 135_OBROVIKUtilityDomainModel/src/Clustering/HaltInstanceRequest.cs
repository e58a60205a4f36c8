namespace OBROVIK.Utility.DomainModel.Clustering
{
    /// <summary>
    /// HaltInstanceRequest.
    /// </summary>
    public class HaltInstanceRequest
    {
    }
}
