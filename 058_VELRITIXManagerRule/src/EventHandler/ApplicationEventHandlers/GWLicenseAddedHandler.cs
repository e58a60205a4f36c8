using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using VELRITIX.Utility.DomainModel.Event.EventArgsModel;

namespace VELRITIX.Manager.Rule.EventHandler.ApplicationEventHandlers
{
    /// <summary>
    /// Handlers for event "GW Resolved (license added)"
    /// </summary>
    public class GWLicenseAddedHandler : ApplicationEventHandler<ApplicationEventModel, ApplicationEventModel>
    {
        /// <summary>
        /// Gets a value indicating whether this instance is trigger task needed.
        /// </summary>
        protected override bool IsTriggerTaskNeeded => false;

        /// <summary>
        /// Gets a value indicating whether this instance is service notice needed.
        /// </summary>
        protected override bool IsServiceNoticeNeeded => true;
    }
}
