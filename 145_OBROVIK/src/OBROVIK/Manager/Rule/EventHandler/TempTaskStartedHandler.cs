using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace OBROVIK.Manager.Rule.EventHandler
{
    /// <summary>
    /// Passes the start of a temporary task on to the subscribed services.
    /// </summary>
    public class TempTaskStartedHandler : ApplicationEventHandler<ApplicationEventModel, TempTaskStartedEventModel>
    {
        protected override bool IsServiceNoticeNeeded => true;

        protected override bool IsTriggerTaskNeeded => false;
    }
}
