using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace OBROVIK.Manager.Rule.Factory
{
    /// <summary>
    /// Reads the model of an application event from its JSON text.
    /// </summary>
    public interface IEventModelFactory
    {
        /// <summary>The model of an event of <paramref name="eventType"/>.</summary>
        ApplicationEventModel CreateApplicationEventModel(ApplicationEventType eventType, string jsonModel);
    }
}
