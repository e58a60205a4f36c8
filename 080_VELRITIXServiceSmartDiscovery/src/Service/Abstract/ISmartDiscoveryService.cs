/*
 * Called by the controller: SmartDiscover on maintenance start, UpdateResults when a temporary
 * task finishes.
 */
using OBROVIK.Utility.DomainModel.Event;

namespace VELRITIX.Service.SmartDiscovery.Service.Abstract
{
    /// <summary>
    /// Handles discovery service
    /// </summary>
    public interface ISmartDiscoveryService
    {
        void SmartDiscover(ApplicationEvent appEvent);
        void UpdateResults(ApplicationEvent appEvent);
    }
}
