/*
 * A notification about a single device: it adds the device's identity, model, address, an optional
 * template id, the trigger event type and a sub-condition to the base Notification. The
 * constructor always sets the category to Device.
 */
using VELRITIX.Utility.DomainModel.Notifications.Device.Enum;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Utility.DomainModel.Notifications.Device;

public class DeviceNotification : Notification
{
	public int? TemplateId { get; set; }

	public string DeviceId { get; set; }

	public string SerialNumber { get; set; }

	public string ModelName { get; set; }

	public string DeviceIpAddress { get; set; }

	public TriggerEventType EventType { get; set; }

	public DeviceNotificationConditionType SubEventType { get; set; }

	public DeviceNotification()
		: base(NotificationCategory.Device)
	{
	}
}
