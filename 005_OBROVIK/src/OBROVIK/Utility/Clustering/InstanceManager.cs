using System;

namespace OBROVIK.Utility.Clustering
{
    /// <summary>
    /// Gives this process one instance id, made when the process starts and kept while it runs.
    /// </summary>
    public class InstanceManager : IInstanceManager
    {
        public string InstanceID { get; } = Guid.NewGuid().ToString();
    }
}
