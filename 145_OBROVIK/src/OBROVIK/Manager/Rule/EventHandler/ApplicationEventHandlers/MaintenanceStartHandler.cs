using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Maintenance;

namespace OBROVIK.Manager.Rule.EventHandler.ApplicationEventHandlers
{
    /// <summary>
    /// Passes the start of the maintenance on to the subscribed services.
    /// </summary>
    public class MaintenanceStartHandler : ApplicationEventHandler<ApplicationEventModel, MaintenanceEventModel>
    {
        protected override bool IsServiceNoticeNeeded => true;

        protected override bool IsTriggerTaskNeeded => false;
    }
}
