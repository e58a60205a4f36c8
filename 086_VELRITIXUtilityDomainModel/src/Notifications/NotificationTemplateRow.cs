/*
 * A list-row summary of a notification template, serialized under the same contract name
 * "notification" as NotificationTemplate. It carries counts instead of the source and recipient
 * arrays.
 */
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using VELRITIX.Utility.DomainModel.Notifications.Device.Enum;

namespace VELRITIX.Utility.DomainModel.Notifications;

[DataContract(Name = "notification")]
public class NotificationTemplateRow
{
	[DataMember(Name = "id")]
	public int Id { get; set; }

	[DataMember(Name = "name")]
	public string Name { get; set; }

	[DataMember(Name = "sourceCount")]
	public int SourceCount { get; set; }

	[DataMember(Name = "recipientsCount")]
	public int RecipientsCount { get; set; }

	[DataMember(Name = "sourceType")]
	public SourceType SourceType { get; set; }

	[DataMember(Name = "isEnabled")]
	public bool IsEnabled { get; set; }

	[DataMember(Name = "isInbox")]
	public bool IsInbox { get; set; }

	public NotificationTemplateRow()
	{
	}

	public NotificationTemplateRow(DeviceNotificationTemplateListItem t)
	{
		Id = t.Id;
		Name = t.Name;
		// The service item's TargetsCount becomes the row's SourceCount.
		SourceCount = t.TargetsCount;
		RecipientsCount = t.RecipientsCount;
		IsEnabled = t.IsEnabled;
		IsInbox = t.IsSentToInbox;
		SourceType = t.SourceType;
	}
}
