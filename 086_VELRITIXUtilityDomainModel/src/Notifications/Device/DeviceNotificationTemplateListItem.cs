using VELRITIX.Utility.DomainModel.Notifications.Device.Enum;

namespace VELRITIX.Utility.DomainModel.Notifications.Device;

/// <summary>
/// Device notification template
/// </summary>
public class DeviceNotificationTemplateListItem {
    /// <summary>
    /// Notification identity
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Notification name
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Target device count
    /// </summary>
    public int TargetsCount { get; set; }

    /// <summary>
    /// E-mail recipients count
    /// </summary>
    public int RecipientsCount { get; set; }

    /// <summary>
    /// Is notification template enabled
    /// </summary>
    public bool IsEnabled { get; set; }

    /// <summary>
    /// Is message need to be sent to the inbox
    /// </summary>
    public bool IsSentToInbox { get; set; }

    /// <summary>
    /// Is task predefined
    /// </summary>
    public bool IsPredefined { get; set; }

    /// <summary>
    /// Source type
    /// </summary>
    public SourceType SourceType{ get; set; }
}
