using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Utility.DomainModel.Device.Alerts
{
    /// <summary>
    /// A decoded device alert and the value filled into its message, if it takes one.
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
