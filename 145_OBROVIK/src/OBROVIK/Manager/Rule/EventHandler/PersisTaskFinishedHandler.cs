using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace OBROVIK.Manager.Rule.EventHandler
{
    /// <summary>
    /// Passes the end of a persistent task on to the subscribed services.
    /// </summary>
    public class PersisTaskFinishedHandler : ApplicationEventHandler<ApplicationEventModel, PersisTaskFinishedEventModel>
    {
        protected override bool IsServiceNoticeNeeded => true;

        protected override bool IsTriggerTaskNeeded => false;
    }
}
