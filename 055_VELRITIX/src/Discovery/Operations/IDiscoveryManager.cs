using OBROVIK.Utility.DomainModel.TaskManager;
using VELRITIX.Utility.DomainModel.Discovery;

namespace Discovery.Operations
{
    /// <summary>
    /// The IDiscoveryExecutor interface. 
    /// Defines the discovery scheduling method.
    /// </summary>
    internal interface IDiscoveryExecutor
    {
        /// <summary>
        /// Schedules the discovery.
        /// </summary>
        /// <param name="discoveryDetails">The DiscoveryDetails object.</param>
        /// <param name="operationTargets">List of OperationTarget objects..</param>
        /// <param name="createdBy">Created By.</param>
        /// <returns></returns>
        Task<int> ScheduleDiscovery(DiscoveryDetails discoveryDetails, List<OperationTarget> operationTargets, string? createdBy = null);
    }

    /// <summary>
    /// The IDiscoveryTargetLocator interface. 
    /// Defines the method resolving the targets of a discovery.
    /// </summary>
    internal interface IDiscoveryTargetLocator
    {
        /// <summary>
        /// Resolves the discovery targets.
        /// </summary>
        /// <param name="discoveryDetails">The DiscoveryDetails object.</param>
        /// <returns></returns>
        Task<List<OperationTarget>> ResolveTargets(DiscoveryDetails discoveryDetails);
    }
}
