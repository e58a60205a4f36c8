using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding
{
    /// <summary>
    /// A decoded alert and the value its message takes (null when it takes none).
    /// </summary>
    public class DecodedAlertModel
    {
        public DecodedAlertModel(DecodedAlert alert, string alertParameter = null)
        {
            Alert = alert;
            AlertParameter = alertParameter;
        }

        public DecodedAlert Alert { get; }

        public string AlertParameter { get; }
    }
}
