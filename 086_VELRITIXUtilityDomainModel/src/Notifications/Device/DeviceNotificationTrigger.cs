using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Utility.DomainModel.Notifications.Device;

/// <summary>
/// Device notification trigger data
/// </summary>
public class DeviceNotificationTrigger {
    /// <summary>
    /// Gets or sets type of planning settings
    /// </summary>
    public TriggerSettings Type { get; set; }

    /// <summary>
    /// Trigger value
    /// </summary>
    public int Value { get; set; }
}
