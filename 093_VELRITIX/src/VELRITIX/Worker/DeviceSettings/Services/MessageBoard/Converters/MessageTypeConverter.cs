/*
 * Fills the two-way map between MessageType values and the controller's labels, which here match
 * the enum names.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard.Enums;
using VELRITIX.Worker.DeviceSettings.Services.MessageBoard.Abstract;

namespace VELRITIX.Worker.DeviceSettings.Services.MessageBoard.Converters
{
    public class MessageTypeConverter : MessageBoardEnumConverter<MessageType>
    {
        public MessageTypeConverter()
        {
            Mapping.Clear();
            // Labels are compared case-sensitively when a controller value is converted back to
            // the enum.
            Mapping.Add(MessageType.Alert, "Alert");
            Mapping.Add(MessageType.Normal, "Normal");
            Mapping.Add(MessageType.Prohibition, "Prohibition");
        }
    }

}
