using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace OBROVIK.Manager.Rule.EventHandler
{
    /// <summary>
    /// Passes the start of a persistent task on to the subscribed services.
    /// </summary>
    public class PersisTaskStartedHandler : ApplicationEventHandler<ApplicationEventModel, PersisTaskStartedEventModel>
    {
        protected override bool IsServiceNoticeNeeded => true;

        protected override bool IsTriggerTaskNeeded => false;
    }
}
