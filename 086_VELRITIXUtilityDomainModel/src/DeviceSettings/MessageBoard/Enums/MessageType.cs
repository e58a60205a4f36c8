/*
 * Kinds of message-board message; Standard is another name for Normal, both 0, the default.
 */
namespace VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard.Enums
{
    public enum MessageType
    {
        Normal = 0,

        Alert = 1,

        Prohibition = 2,
        // Members the callers use.
        General = 3,
        PermanentSuper = 4,
        Warning = 5,
        Standard = Normal
    }
}
