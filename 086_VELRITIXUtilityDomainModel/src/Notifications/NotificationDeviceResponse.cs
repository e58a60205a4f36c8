/*
 * Builds a device notification response from a DeviceNotification. The notification first goes to
 * the NotificationResponse base constructor, then this class copies the event type, sub-event type
 * and the device serial number, model name, id and IP address.
 */
using VELRITIX.Utility.DomainModel.Notifications.Device;
using VELRITIX.Utility.DomainModel.Notifications.Device.Enum;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;

namespace VELRITIX.Utility.DomainModel.Notifications
{
	public class NotificationDeviceResponse : NotificationResponse
	{
		/// <summary>
		/// base(n) runs before the body, so these copies happen after the base class has set up its
		/// fields.
		/// </summary>
		public NotificationDeviceResponse(DeviceNotification n)
			: base(n)
		{
			this.Type = n.EventType;
			this.SubType = n.SubEventType;
			this.DeviceSerialNumber = n.SerialNumber;
			this.DeviceModelName = n.ModelName;
			this.DeviceId = n.DeviceId;
			this.DeviceIpAddress = n.DeviceIpAddress;
		}

		public TriggerEventType Type { get; set; }
		public DeviceNotificationConditionType SubType { get; set; }
		public string DeviceSerialNumber { get; set; }
		public string DeviceModelName { get; set; }
		public string DeviceId { get; set; }
		public string DeviceIpAddress { get; set; }
	}
}
