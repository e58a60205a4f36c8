#region Using Directives

using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;

#endregion

namespace VELRITIX.AccessDevice.OptionalFunctionsController.Soap
{
    /// <summary>
    /// Abstract factory for soap services.
    /// </summary>
    public abstract class AbstractServiceFactory
    {
        /// <summary>
        /// Create device control service.
        /// </summary>
        /// <param name="soapParams">Soap Params.</param>
        /// <returns>Device control service instance.</returns>
        public abstract IDeviceControlService CreateDeviceControlService(SoapParams soapParams);

        /// <summary>
        /// Create authentication authorization service.
        /// </summary>
        /// <param name="soapParams">Soap Params.</param>
        /// <returns>Authentication authorization service instance.</returns>
        public abstract IAuthenticationAuthorizationService CreateAuthenticationAuthorizationService(SoapParams soapParams);

        /// <summary>
        /// Create device information service.
        /// </summary>
        /// <param name="soapParams">Soap Params.</param>
        /// <returns>Device information service instance.</returns>
        public abstract IDeviceInformationService CreateDeviceInformationService(SoapParams soapParams);

        /// <summary>
        /// Create certification managment service.
        /// </summary>
        /// <param name="soapParams">Soap Params.</param>
        /// <returns>Certification managment service instance.</returns>
        public abstract ICertificateManagementService CreateCertificateManagementService(SoapParams soapParams);

        /// <summary>
        /// Create device setting service.
        /// </summary>
        /// <param name="soapParams">Soap Params.</param>
        /// <returns>Device setting service instance.</returns>
        public abstract IDeviceSettingService CreateDeviceSettingService(SoapParams soapParams);

        /// <summary>
        /// Create box information service.
        /// </summary>
        /// <param name="soapParams">Soap Params.</param>
        /// <returns>Box information service instance.</returns>
        public abstract IBoxInformationService CreateBoxInformationService(SoapParams soapParams);

        /// <summary>
        /// Create hypas applciation managment service.
        /// </summary>
        /// <param name="soapParams">Soap Params.</param>
        /// <returns>Hypas applciation managment service instance.</returns>
        public abstract IHypasApplicationManagementService CreateHypasApplicationManagementService(SoapParams soapParams);

        /// <summary>
        /// Create firmware update service.
        /// </summary>
        /// <param name="soapParams">Soap Params.</param>
        /// <returns>Firmware update service instance.</returns>
        public abstract IFirmwareUpdateService CreateFirmwareUpdateService(SoapParams soapParams);

        /// <summary>
        /// Create panel setting service.
        /// </summary>
        /// <param name="soapParams">Soap Params.</param>
        /// <returns>Panel setting service instance.</returns>
        public abstract IPanelSettingService CreatePanelSettingService(SoapParams soapParams);
    }
}
