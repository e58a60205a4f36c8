/*
 * Builds each SOAP service proxy the device controller needs, pointed at the device given in
 * SoapParams. Every Create method follows the same three steps: construct the proxy, rewrite its
 * default Url by swapping BaseUrl for soapParams.Uri, and copy SoapTimeout into its Timeout. The
 * factory keeps no state, so each call returns a new, independent proxy.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;

namespace VELRITIX.AccessDevice.OptionalFunctionsController.Soap
{
    class SoapServiceFactory : AbstractServiceFactory
    {
        /// <summary>
        /// The scheme, host and port expected in each proxy's default Url. string.Replace swaps
        /// every occurrence, and a default Url that lacks this text is left unchanged, so that
        /// proxy would still target the local endpoint.
        /// </summary>
        private const string BaseUrl = @"http://127.0.0.1:9090";

        /// <summary>
        /// Each override returns the interface type AbstractServiceFactory declares, so callers
        /// depend only on the interface while this factory picks the concrete SOAP class.
        /// </summary>
        public override DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.IDeviceControlService CreateDeviceControlService(SoapParams soapParams)
        {
            var deviceControlService = new DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.DeviceControlService();
            deviceControlService.Url = deviceControlService.Url.Replace(BaseUrl, soapParams.Uri);
            // The timeout is copied as given; no default or range is applied here.
            deviceControlService.Timeout = soapParams.SoapTimeout;
            return deviceControlService;
        }

        /// <summary>
        /// Same construct, rebase and timeout steps for the authentication and authorization
        /// service.
        /// </summary>
        public override DeviceController.Core.Services.Soap.AuthenticationAuthorization.IAuthenticationAuthorizationService CreateAuthenticationAuthorizationService(SoapParams soapParams)
        {
            var authenticationAuthorizationService = new DeviceController.Core.Services.Soap.AuthenticationAuthorization.AuthenticationAuthorizationService();
            authenticationAuthorizationService.Url = authenticationAuthorizationService.Url.Replace(BaseUrl, soapParams.Uri);
            authenticationAuthorizationService.Timeout = soapParams.SoapTimeout;
            return authenticationAuthorizationService;
        }

        public override DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation.IDeviceInformationService CreateDeviceInformationService(SoapParams soapParams)
        {
            var deviceInformationService = new DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation.DeviceInformationService();
            deviceInformationService.Url = deviceInformationService.Url.Replace(BaseUrl, soapParams.Uri);
            deviceInformationService.Timeout = soapParams.SoapTimeout;
            return deviceInformationService;
        }

        public override DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement.ICertificateManagementService CreateCertificateManagementService(SoapParams soapParams)
        {
            var certificateManagementService = new DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement.CertificateManagementService();
            certificateManagementService.Url = certificateManagementService.Url.Replace(BaseUrl, soapParams.Uri);
            certificateManagementService.Timeout = soapParams.SoapTimeout;
            return certificateManagementService;
        }

        public override DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.IDeviceSettingService CreateDeviceSettingService(SoapParams soapParams)
        {
            var passwordService = new DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.DeviceSettingService();
            passwordService.Url = passwordService.Url.Replace(BaseUrl, soapParams.Uri);
            passwordService.Timeout = soapParams.SoapTimeout;
            return passwordService;
        }

        public override DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation.IBoxInformationService CreateBoxInformationService(SoapParams soapParams)
        {
            var boxInformationService = new DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation.BoxInformationService();
            boxInformationService.Url = boxInformationService.Url.Replace(BaseUrl, soapParams.Uri);
            boxInformationService.Timeout = soapParams.SoapTimeout;
            return boxInformationService;
        }

        /// <summary>
        /// The hyPAS and firmware proxies come from the FeatureExtention namespaces imported above,
        /// which is why their type names are unqualified.
        /// </summary>
        public override IHypasApplicationManagementService CreateHypasApplicationManagementService(SoapParams soapParams)
        {
            var hypasApplicationManagementService = new HypasApplicationManagementService();
            hypasApplicationManagementService.Url = hypasApplicationManagementService.Url.Replace(BaseUrl, soapParams.Uri);
            hypasApplicationManagementService.Timeout = soapParams.SoapTimeout;
            return hypasApplicationManagementService;
        }

        /// <summary>
        /// Firmware update proxy; like the others, it gets no settings beyond Url and Timeout.
        /// </summary>
        public override IFirmwareUpdateService CreateFirmwareUpdateService(SoapParams soapParams)
        {
            var firmwareUpdateService = new FirmwareUpdateService();
            firmwareUpdateService.Url = firmwareUpdateService.Url.Replace(BaseUrl, soapParams.Uri);
            firmwareUpdateService.Timeout = soapParams.SoapTimeout;
            return firmwareUpdateService;
        }

        /// <summary>
        /// Panel setting proxy, built the same way. Any new Create override needs the same Url
        /// rewrite, or its proxy keeps the BaseUrl endpoint.
        /// </summary>
        public override DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.IPanelSettingService CreatePanelSettingService(SoapParams soapParams)
        {
            var panelSettingService = new DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.PanelSettingService();
            panelSettingService.Url = panelSettingService.Url.Replace(BaseUrl, soapParams.Uri);
            panelSettingService.Timeout = soapParams.SoapTimeout;
            return panelSettingService;
        }
    }
}
