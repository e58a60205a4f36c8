using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.RuleManager;
using VELRITIX.Utility.DomainModel.RuleManager;
using PropertyEvent = VELRITIX.Utility.DomainModel.RuleManager.PropertyEvent;

namespace OBROVIK.Utility.Communication.Clients.Abstract
{
    /// <summary>
    /// Reports application events and device property changes to the rule manager.
    /// </summary>
    public interface IRuleManagerClient
    {
        /// <summary>The address of the rule manager.</summary>
        Task<string> GetServiceEndpoint();

        /// <summary>Reports an application event; returns whether the rule manager accepted it.</summary>
        Task<bool> ReportEvent(ApplicationEvent applicationEvent);

        /// <summary>Reports changed properties of a device.</summary>
        Task ReportPropertyChanged(string deviceId, PropertyEvent propertyEvent);

        /// <summary>Reports changed account counters of a device.</summary>
        Task ReportAccountCounterPropertyChanged(string deviceId, AccountCounterPropertyEvent propertyEvent);
    }
}
