/*
 * Converts between the serialized notification template and DeviceNotificationTemplate, the model
 * that holds tasks. The service side keeps one task per trigger, and the serialized form holds a
 * single trigger. CollapseTriggers merges the tasks' trigger values into one bitmask when reading.
 * SpreadTriggers splits a PositiveValue mask back into one trigger per enum flag when writing. The
 * two are built as inverses, so status alerts take the Status property with PropertyComparison on
 * the service side and are folded into a PositiveValue mask here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using VELRITIX.Utility.DomainModel.Notifications.Device.Enum;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.Validation;

namespace VELRITIX.Utility.DomainModel.Notifications;

[DataContract(Name = "notification")]
public class NotificationTemplate
{
	[DataMember(Name = "id")]
	public int Id { get; set; }

	[DataMember(Name = "name")]
	[Required]
	[StringLength(256)]
	public string Name { get; set; }

	[DataMember(Name = "sourceType")]
	public SourceType SourceType { get; set; }

	[DataMember(Name = "source")]
	[NotEmptyCollection]
	public string[] Source { get; set; }

	[DataMember(Name = "deviceProperties")]
	public int[] DeviceProperties { get; set; }

	[DataMember(Name = "recipients")]
	[EmailsCollection]
	public string[] Recipients { get; set; }

	[DataMember(Name = "replyTo")]
	[EmailsCollection]
	public string[] ReplyTo { get; set; }

	[DataMember(Name = "isEnabled")]
	public bool IsEnabled { get; set; }

	[DataMember(Name = "isInbox")]
	public bool IsInbox { get; set; }

	[DataMember(Name = "trigger")]
	[Required]
	public TriggerDefinition Trigger { get; set; }

	public NotificationTemplate()
	{
	}

	/// <summary>
	/// Needs at least one task: Tasks[0] and First() throw on an empty array. The enable state is
	/// read from the first task only.
	/// </summary>
	public NotificationTemplate(DeviceNotificationTemplate template)
	{
		Id = template.Id;
		Name = template.Name;
		Source = template.SourceIds;
		DeviceProperties = template.DeviceProperties;
		Recipients = template.EmailRecipients;
		ReplyTo = template.ReplyTo;
		IsEnabled = template.Tasks[0].IsEnabled;
		IsInbox = template.IsSentToInbox;
		Trigger = CollapseTriggers(template.Tasks.Select(c => c.Trigger));
		SourceType = template.SourceType;
	}

	/// <summary>
	/// Every generated task gets the same IsEnabled value, because the serialized form has only one
	/// flag.
	/// </summary>
	public DeviceNotificationTemplate ToServiceModel()
	{
		return new DeviceNotificationTemplate
		{
			Id = Id,
			SourceIds = Source,
			DeviceProperties = DeviceProperties,
			EmailRecipients = Recipients,
			ReplyTo = ReplyTo,
			IsSentToInbox = IsInbox,
			Name = Name,
			Tasks = SpreadTasks(IsEnabled, Trigger).ToArray(),
			SourceType = SourceType
		};
	}

	/// <summary>
	/// Makes one task for each trigger SpreadTriggers yields. The sequence is lazy, so
	/// ToServiceModel materializes it with ToArray.
	/// </summary>
	private static IEnumerable<DeviceNotificationTask> SpreadTasks(bool isEnabled, TriggerDefinition triggers)
	{
		return SpreadTriggers(triggers)
		.Select(c => new DeviceNotificationTask
		{
			IsEnabled = isEnabled,
			Trigger = c
		});
	}

	/// <summary>
	/// Folds the task triggers into the first one, which is returned with its value and event
	/// changed as needed.
	/// </summary>
	private static TriggerDefinition CollapseTriggers(IEnumerable<TriggerDefinition> triggers)
	{
		TriggerDefinition template = triggers.First();
		// A split mask means either several triggers, or one Status trigger whose value parses to
		// Offline, NotConnected or NeedsAttention. Either form has to be read back as a
		// PositiveValue mask so that SpreadTriggers can expand it again.
		bool isSplitMask = triggers.Skip(1).Any()
			|| (template.PropertyName == (TrackedProperty)DevicePropertyId.Status
				&& int.TryParse(template.TriggerValue, out int alert)
				&& ((TrackedDeviceAlert)alert == TrackedDeviceAlert.Offline || (TrackedDeviceAlert)alert == TrackedDeviceAlert.NotConnected || (TrackedDeviceAlert)alert == TrackedDeviceAlert.NeedsAttention));

		if (triggers.Skip(1).Any())
		{
			// Values are added together as flags, so triggers with values 2 and 4 give the mask
			// "6". Convert.ToInt32 turns a null value into 0.
			int mask = triggers.Sum(c => Convert.ToInt32(c.TriggerValue));
			template.TriggerValue = mask.ToString();
		}

		// Only PropertyComparison is changed to PositiveValue; any other event type keeps its type
		// even when values were summed.
		if (isSplitMask && template.TriggerEvent == TriggerEventType.PropertyComparison)
		{
			template.TriggerEvent = TriggerEventType.PositiveValue;
		}

		return template;
	}

	/// <summary>
	/// Any event type other than PositiveValue passes through as a single trigger unchanged.
	/// </summary>
	private static IEnumerable<TriggerDefinition> SpreadTriggers(TriggerDefinition template)
	{
		if (template.TriggerEvent == TriggerEventType.PositiveValue)
		{
			var value = (TrackedDeviceAlert)Convert.ToInt32(template.TriggerValue);
			// Yields every defined TrackedDeviceAlert member whose bits are all contained in the
			// value. A value of 6 yields members valued 2, 4 or 6, where such members are defined.
			foreach (TrackedDeviceAlert mask in Enum.GetValues(value.GetType()).Cast<TrackedDeviceAlert>().Where(c => value.HasFlag(c)))
			{
				// Skips None so that it never becomes a trigger of its own.
				if (mask == TrackedDeviceAlert.None)
				{
					continue;
				}

				// Status alerts go back to the Status property with PropertyComparison, which
				// matches the single-trigger case CollapseTriggers recognizes. Other flags keep
				// the template's property and event.
				bool isStatus = mask == TrackedDeviceAlert.Offline || mask == TrackedDeviceAlert.NotConnected || mask == TrackedDeviceAlert.NeedsAttention;
				yield return new TriggerDefinition
				{
					PropertyName = isStatus ? (TrackedProperty)DevicePropertyId.Status : template.PropertyName,
					TriggerEvent = isStatus ? TriggerEventType.PropertyComparison : template.TriggerEvent,
					TriggerParams = template.TriggerParams,
					TriggerSetting = template.TriggerSetting,
					TriggerValue = ((int)mask).ToString()
				};
			}
		}
		else
		{
			yield return template;
		}
	}
}
