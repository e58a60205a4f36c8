/*
 * Without explicit values, the members are numbered 0 to 8 in declaration order.
 */
namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// Categories of notifications.
    /// </summary>
    public enum NotificationCategory
    {
        System,
        User,
        Device,
        All,
        Test,
        DeviceEvents,
        SystemEvents,
        UserEvents,
        None,
    }
}
