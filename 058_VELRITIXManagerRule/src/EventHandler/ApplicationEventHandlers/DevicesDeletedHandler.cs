using System.Collections.Generic;
using System.Linq;
using VELRITIX.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;


namespace VELRITIX.Manager.Rule.EventHandler.ApplicationEventHandlers
{/// <summary>
    /// Handlers for event "DevicesDeleted"
    /// </summary>
    /// <seealso cref="OBROVIK.Manager.Rule.EventHandler.Abstract.ApplicationEventHandler{OBROVIK.Utility.DomainModel.Event.EventArgsModel.ApplicationEventModel, VELRITIX.Utility.DomainModel.Event.EventArgsModel.DevicesDeletedEventModel}" />
    public class DevicesDeletedHandler : ApplicationEventHandler<ApplicationEventModel, DevicesDeletedEventModel>
    {
        /// <summary>
        /// Gets a value indicating whether this instance is service notice needed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is service notice needed; otherwise, <c>false</c>.
        /// </value>
        protected override bool IsServiceNoticeNeeded => true;

        /// <summary>
        /// Gets a value indicating whether this instance is trigger task needed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is trigger task needed; otherwise, <c>false</c>.
        /// </value>
        protected override bool IsTriggerTaskNeeded => true;

        /// <summary>
        /// Gets the operation targets.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        protected override List<OperationTarget> GetOperationTargets(DevicesDeletedEventModel model)
        {

            // A list with no items means no target is added by this handler.
            List<OperationTarget> targets = new List<OperationTarget>();

            // A single Dispatcher target with an empty Target stands for the whole batch of
            // deleted devices, however many ids there are. When DeviceIds is empty the list stays
            // empty, and a null DeviceIds throws.
            if (model.DeviceIds.Count() > 0)
            {
                targets.Add(new OperationTarget()
                {
                    Target = string.Empty,
                    TargetType = TargetType.Dispatcher
                });
            }
            return targets;
        }
    }
}
