/*
 * Turns a devices-discovered application event into task-manager targets. The factory builds this
 * handler for both DevicesDiscovered and NewDevicesDiscovered, and the two overridden flags switch
 * on service notice and task triggering in the base handler.
 */
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using VELRITIX.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Collections.Generic;

namespace VELRITIX.Manager.Rule.EventHandler
{
    public class DevicesDiscoveredHandler : ApplicationEventHandler<ApplicationEventModel, DevicesDiscoveredEventModel>
    {
        protected override bool IsServiceNoticeNeeded
        {
            get
            {
                return true;
            }
        }

        protected override bool IsTriggerTaskNeeded
        {
            get
            {
                return true;
            }
        }

        protected override List<OperationTarget> GetOperationTargets(DevicesDiscoveredEventModel model)
        {
            List<OperationTarget> device_ids = new List<OperationTarget>();
            // Null or empty ids are skipped, so ids {"a", "", null} yield one Device target; the
            // returned list may be empty.
            foreach (string device_id in model.DeviceIds)
            {
                if (!string.IsNullOrEmpty(device_id))
                {
                    device_ids.Add(new OperationTarget { Target = device_id, TargetType = TargetType.Device });
                }
            }

            return device_ids;
        }
    }
}
