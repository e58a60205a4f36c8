using NetGW.Utility.DomainModel.Device.Enums;

namespace NetGW.DataAccess.Data.DeviceRegistration.Models
{
    /// <summary>
    /// The registration state of one device as stored on the gateway.
    /// </summary>
    public class DeviceRegistrationState
    {
        public string DeviceId { get; set; }

        /// <summary>
        /// Whether the device is registered to the cloud fleet service.
        /// </summary>
        public bool IsRegistered { get; set; }

        /// <summary>
        /// How the device is registered; null when no type was stored.
        /// </summary>
        public RegistrationType? RegistrationType { get; set; }
    }
}
