/*
 * One enable flag paired with one trigger definition.
 */
using OBROVIK.Utility.DomainModel.TaskManager;

namespace VELRITIX.Utility.DomainModel.Notifications.Device;

public class DeviceNotificationTask
{
	public int Id { get; set; }

	public bool IsEnabled { get; set; }

	public TriggerDefinition Trigger { get; set; }
}
