using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Manager.Rule.EventHandler.Abstract
{
    /// <summary>
    /// Who reacts to an application event: the services that asked to be notified of it and the
    /// tasks triggered by it.
    /// </summary>
    public interface IApplicationEventSubscriptions
    {
        /// <summary>The services notified of events of <paramref name="eventType"/>.</summary>
        IEnumerable<ServiceDefinition> GetServices(ApplicationEventType eventType);

        /// <summary>Ids of the tasks triggered by events of <paramref name="eventType"/>.</summary>
        IEnumerable<int> GetTriggeredTaskIds(ApplicationEventType eventType);
    }
}
