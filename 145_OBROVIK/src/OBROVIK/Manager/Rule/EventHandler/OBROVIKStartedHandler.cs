using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace OBROVIK.Manager.Rule.EventHandler
{
    /// <summary>
    /// Passes the notice that the application started on to the subscribed services.
    /// </summary>
    public class OBROVIKStartedHandler : ApplicationEventHandler<ApplicationEventModel, OBROVIKStartedEventModel>
    {
        protected override bool IsServiceNoticeNeeded => true;

        protected override bool IsTriggerTaskNeeded => false;
    }
}
