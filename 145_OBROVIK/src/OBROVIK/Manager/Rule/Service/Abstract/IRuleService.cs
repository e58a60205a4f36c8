using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using VELRITIX.DataAccess.Data.Rule.Model;

namespace OBROVIK.Manager.Rule.Service.Abstract
{
    /// <summary>
    /// What the rule manager knows about application events: who is notified of them and which
    /// triggers they fire.
    /// </summary>
    public interface IRuleService
    {
        /// <summary>The services notified of events of <paramref name="eventType"/>.</summary>
        IEnumerable<ServiceDefinition> GetServices(ApplicationEventType eventType);

        /// <summary>The trigger settings of the tasks triggered by the application event <paramref name="applicationEventId"/>.</summary>
        List<TriggerSettingData> GetTriggerSettingForApplicationEvent(int applicationEventId);
    }
}
