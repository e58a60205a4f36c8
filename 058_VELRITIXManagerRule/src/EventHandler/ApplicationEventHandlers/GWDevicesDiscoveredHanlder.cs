using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using VELRITIX.Utility.DomainModel.Event.EventArgsModel;

namespace VELRITIX.Manager.Rule.EventHandler.ApplicationEventHandlers
{
    /// <summary>
    /// Handlers for event "GW Devices discovered"
    /// </summary>
    /// <seealso cref="OBROVIK.Manager.Rule.EventHandler.Abstract.ApplicationEventHandler{OBROVIK.Utility.DomainModel.Event.EventArgsModel.ApplicationEventModel, VELRITIX.Utility.DomainModel.Event.EventArgsModel.GWDevicesDiscoveredEventModel}" />
    public class GWDevicesDiscoveredHanlder : ApplicationEventHandler<ApplicationEventModel, GWDevicesDiscoveredEventModel>
    {
        /// <summary>
        /// Gets a value indicating whether this instance is trigger task needed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is trigger task needed; otherwise, <c>false</c>.
        /// </value>
        protected override bool IsTriggerTaskNeeded => false;

        /// <summary>
        /// Gets a value indicating whether this instance is service notice needed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is service notice needed; otherwise, <c>false</c>.
        /// </value>
        protected override bool IsServiceNoticeNeeded => true;
    }
}
