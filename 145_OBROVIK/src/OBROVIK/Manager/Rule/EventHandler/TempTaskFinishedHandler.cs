using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace OBROVIK.Manager.Rule.EventHandler
{
    /// <summary>
    /// Passes the end of a temporary task on to the subscribed services, which then read its results.
    /// </summary>
    public class TempTaskFinishedHandler : ApplicationEventHandler<ApplicationEventModel, TempTaskFinishedEventModel>
    {
        protected override bool IsServiceNoticeNeeded => true;

        protected override bool IsTriggerTaskNeeded => false;
    }
}
