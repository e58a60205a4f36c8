using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

namespace NetGW.AccessDevice.DeviceRegistration.WSDL.Authentication
{
    /// <summary>
    /// Logs in to a device's WSD (SOAP) authentication service.
    /// </summary>
    public interface IWsdDeviceAuthenticator
    {
        /// <summary>
        /// Logs in and returns the user token, or null when the device refuses the credentials or
        /// cannot be reached.
        /// </summary>
        USERTOKEN_ENTRY Authenticate();
    }
}
