using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Defines the web service controller results properties that can be translated to.
    /// </summary>
    public sealed class ControllerResult
    {
        /// <summary>
        /// Result code string for a service reply that does not match the expected shape.
        /// </summary>
        public const string UnexpectedResponse = "UNEXPECTED_RESPONSE";
    }
}
