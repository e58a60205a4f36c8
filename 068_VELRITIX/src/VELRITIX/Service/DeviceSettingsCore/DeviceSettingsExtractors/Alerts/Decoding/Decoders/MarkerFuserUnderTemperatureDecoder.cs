/*
 * Binds the fuser-under-temperature alert code to StartingUpFuserTemperatureAlarm through the base
 * constructor and overrides nothing else.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    internal sealed class MarkerFuserUnderTemperatureDecoder : BaseAlertCodeDecoder
    {
        public MarkerFuserUnderTemperatureDecoder() : base(AlertCode.FuserUnderTemperatureAlertCode, DecodedAlert.StartingUpFuserTemperatureAlarm) { }
    }
}
