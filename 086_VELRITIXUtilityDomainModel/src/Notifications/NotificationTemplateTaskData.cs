/*
 * Task payload for a notification. It holds the template's name, device properties, recipients,
 * reply-to addresses, inbox flag and trigger, plus an account id, an account name and four string
 * arrays of account counter names, values, limits and status.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace VELRITIX.Utility.DomainModel.Notifications;

/// <summary>
/// The contract has no Name, so its serialized name defaults to the class name. Each member still
/// uses the explicit camel-case name given on it.
/// </summary>
[DataContract]
public class NotificationTemplateTaskData
{
	[DataMember(Name = "name")]
	public string Name { get; set; }

	[DataMember(Name = "deviceProperties")]
	public int[] DeviceProperties { get; set; }

	[DataMember(Name = "recipients")]
	public IEnumerable<string> Recipients { get; set; }
	
	[DataMember(Name = "replyTo")]
	public IEnumerable<string> ReplyTo { get; set; }
	
	[DataMember(Name = "isInbox")]
	public bool IsInbox { get; set; }

	[DataMember(Name = "trigger")]
	public TriggerDefinition Trigger { get; set; }

	[DataMember(Name = "accountId")]
	public string AccountId { get; set; }

	[DataMember(Name = "accountName")]
	public string AccountName { get; set; }

	[DataMember(Name = "accountCounterNames")]
	public string[] AccountCounterNames { get; set; }

	[DataMember(Name = "accountCounterValues")]
	public string[] AccountCounterValues { get; set; }

	[DataMember(Name = "accountCounterLimits")]
	public string[] AccountCounterLimits { get; set; }

	[DataMember(Name = "accountCounterStatus")]
	public string[] AccountCounterStatus { get; set; }
}
