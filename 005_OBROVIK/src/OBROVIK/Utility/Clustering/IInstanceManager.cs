namespace OBROVIK.Utility.Clustering
{
    /// <summary>
    /// Knows which cluster instance this process is.
    /// </summary>
    public interface IInstanceManager
    {
        /// <summary>
        /// The id of this instance in the cluster.
        /// </summary>
        string InstanceID { get; }
    }
}
