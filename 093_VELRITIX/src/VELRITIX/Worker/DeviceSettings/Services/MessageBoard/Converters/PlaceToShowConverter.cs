/*
 * Fills the two-way map between PlaceToShow values and the controller's screen labels.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard.Enums;
using VELRITIX.Worker.DeviceSettings.Services.MessageBoard.Abstract;

namespace VELRITIX.Worker.DeviceSettings.Services.MessageBoard.Converters
{
    public class PlaceToShowConverter : MessageBoardEnumConverter<PlaceToShow>
    {
        public PlaceToShowConverter()
        {
            Mapping.Clear();
            Mapping.Add(PlaceToShow.HomeScreen, "Home screen");
            // The combined screens have their own label, "Login screen + Home screen", and are not
            // built from the other two values.
            Mapping.Add(PlaceToShow.LoginScreenAndHomeScreen, "Login screen + Home screen");
            Mapping.Add(PlaceToShow.LoginScreen, "Login screen");
        }
    }

}
