using System;
using VELRITIX.Utility.DomainModel.Notifications.Device.Enum;

namespace VELRITIX.Utility.DomainModel.Notifications.Device;

/// <summary>
/// Notification template
/// </summary>
public class DeviceNotificationTemplate {
    /// <summary>
    /// Notification identity
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Notification name
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Tasks
    /// </summary>
    public DeviceNotificationTask[] Tasks { get; set; }

    /// <summary>
    /// Source entity collection
    /// </summary>
    public string[] SourceIds { get; set; }

    /// <summary>
    /// Device property collection
    /// </summary>
    public int[] DeviceProperties { get; set; }

    /// <summary>
    /// Email recipients collection
    /// </summary>
    public string[] EmailRecipients { get; set; }

    /// <summary>
    /// Specifies that the email replyTo collection. If empty will use default settings
    /// </summary>
    public string[] ReplyTo { get; set; }

    /// <summary>
    /// Is message need to be sent to the inbox
    /// </summary>
    public bool IsSentToInbox { get; set; }

    /// <summary>
    /// Notification create time
    /// </summary>
    public DateTime? CreateTime { get; set; }

    /// <summary>
    /// Sources
    /// </summary>
    public SourceType SourceType { get; set; }
}
