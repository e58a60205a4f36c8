using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using VELRITIX.Manager.Rule.EventHandler.Abstract;
using VELRITIX.Manager.Rule.EventHandler.PropertyChangedEventHandlers;

namespace OBROVIK.Manager.Rule.Factory
{
    /// <summary>
    /// Creates the handler of an application event or of a change of a tracked device property.
    /// </summary>
    public interface IEventHandlerFactory
    {
        /// <summary>The handler of events of <paramref name="eventType"/>.</summary>
        IEventHandler<ApplicationEventModel> CreateApplicationEventHandler(ApplicationEventType eventType);

        /// <summary>The handler of changes of <paramref name="eventType"/>.</summary>
        PropertyChangedEventHandler CreatePropertyChangedEventHandler(TrackedProperty eventType);
    }
}
