/*
 * Fills the two-way map between DeviceToShow values and the controller's labels, so each enum
 * value has exactly one label.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard.Enums;
using VELRITIX.Worker.DeviceSettings.Services.MessageBoard.Abstract;

namespace VELRITIX.Worker.DeviceSettings.Services.MessageBoard.Converters
{
    public class DeviceToShowConverter : MessageBoardEnumConverter<DeviceToShow>
    {
        public DeviceToShowConverter()
        {
            Mapping.Clear();
            Mapping.Add(DeviceToShow.Hide, "Hide");
            // Labels must match the controller text exactly, case and spacing included, because
            // reverse lookup compares with ordinal equality.
            Mapping.Add(DeviceToShow.OperationPanel, "Operation panel");
            Mapping.Add(DeviceToShow.PanelWebServer, "Panel + Web Server");
            Mapping.Add(DeviceToShow.WebServer, "Embedded Web Server");
        }
    }
}
