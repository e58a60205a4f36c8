/*
 * Enumerations used by the analytics collectors: notification kind, database name and type, OS,
 * configuration tier and device settings category.
 */
namespace VELRITIX.Analytics.DataCollector.Models.Enum
{
    public enum NotificationType
    {
        Device,
        User,
        System
    }

    public enum DatabaseName
    {
        None = 0,
        FIREBIRD = 1,
        MSSQL = 2
    }

    public enum DatabaseType
    {
        NONE = 0,
        INTERNAL = 1,
        EXTERNAL = 2
    }

    public enum OSType
    {
        Windows = 0,
        Linux = 1,
        OSX = 2
    }

    public enum OBROVIKConfiguration
    {
        NoFeatures = 0,
        Limited = 1,
        Standard = 2,
        Pro = 3
    }
    /// <summary>
    /// The settings collectors pass these values to the settings queries. Its members start at 1,
    /// so 0 names no category.
    /// </summary>
    public enum DeviceSettingsType
    {
        DEFAULT = 1,
        NETWORK = 2,
        SYSTEM = 3,
        ADVANCED = 4
    }
}
