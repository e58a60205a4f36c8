/*
 * Builds the device SOAP clients, each aimed at one device. Every Create method makes a new
 * client, takes the client's built-in Url, swaps its DefaultHost part for soapParams.Uri and sets
 * Timeout from soapParams.SoapTimeout. Nothing is cached, so each call returns a separate client.
 * The methods differ only in which client class they create and which interface they return it as.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;

namespace Helpers
{
    internal class SoapServiceFactory : VELRITIX.AccessDevice.OptionalFunctionsController.Soap.AbstractServiceFactory
    {
        /// <summary>
        /// This must match the host part of the clients' default Url exactly, including scheme and
        /// port, because the replacement is an ordinal, case-sensitive text match. If the text is
        /// absent, the Url stays unchanged.
        /// </summary>
        private const string DefaultHost = "http://127.0.0.1:9090";

        #region implementation of AbstractServiceFactory

        /// <summary>
        /// Each client takes the Uri and timeout from the soapParams it was built with, so reaching
        /// another device means calling the Create method again with new parameters.
        /// </summary>
        public override IDeviceControlService CreateDeviceControlService(SoapParams soapParams)
        {
            var deviceControlService = new DeviceControlService();
            deviceControlService.Url = deviceControlService.Url.Replace(DefaultHost, soapParams.Uri);
            // The timeout is passed through unchanged, with no default applied here.
            deviceControlService.Timeout = soapParams.SoapTimeout;

            return deviceControlService;
        }

        public override IAuthenticationAuthorizationService CreateAuthenticationAuthorizationService(SoapParams soapParams)
        {
            var authenticationAuthorizationService = new AuthenticationAuthorizationService();
            authenticationAuthorizationService.Url = authenticationAuthorizationService.Url.Replace(DefaultHost, soapParams.Uri);
            authenticationAuthorizationService.Timeout = soapParams.SoapTimeout;
            return authenticationAuthorizationService;
        }

        public override IDeviceInformationService CreateDeviceInformationService(SoapParams soapParams)
        {
            var deviceInformationService = new DeviceInformationService();
            deviceInformationService.Url = deviceInformationService.Url.Replace(DefaultHost, soapParams.Uri);
            deviceInformationService.Timeout = soapParams.SoapTimeout;

            return deviceInformationService;
        }

        public override ICertificateManagementService CreateCertificateManagementService(SoapParams soapParams)
        {
            var certificateManagementService = new CertificateManagementService();
            certificateManagementService.Url = certificateManagementService.Url.Replace(DefaultHost, soapParams.Uri);
            certificateManagementService.Timeout = soapParams.SoapTimeout;

            return certificateManagementService;
        }

        public override IDeviceSettingService CreateDeviceSettingService(SoapParams soapParams)
        {
            var deviceSettingService = new DeviceSettingService();
            deviceSettingService.Url = deviceSettingService.Url.Replace(DefaultHost, soapParams.Uri);
            deviceSettingService.Timeout = soapParams.SoapTimeout;

            return deviceSettingService;
        }

        public override IBoxInformationService CreateBoxInformationService(SoapParams soapParams)
        {
            var boxInformationService = new BoxInformationService();
            boxInformationService.Url = boxInformationService.Url.Replace(DefaultHost, soapParams.Uri);
            boxInformationService.Timeout = soapParams.SoapTimeout;

            return boxInformationService;
        }

        public override IHypasApplicationManagementService CreateHypasApplicationManagementService(SoapParams soapParams)
        {
            // The variable holds a HypasApplicationManagementService; only its name is shared with
            // the box information method.
            var boxInformationService = new HypasApplicationManagementService();
            boxInformationService.Url = boxInformationService.Url.Replace(DefaultHost, soapParams.Uri);
            boxInformationService.Timeout = soapParams.SoapTimeout;

            return boxInformationService;
        }

        public override IFirmwareUpdateService CreateFirmwareUpdateService(SoapParams soapParams)
        {
            var firmwareUpdateService = new FirmwareUpdateService();
            firmwareUpdateService.Url = firmwareUpdateService.Url.Replace(DefaultHost, soapParams.Uri);
            firmwareUpdateService.Timeout = soapParams.SoapTimeout;

            return firmwareUpdateService;
        }

        public override IPanelSettingService CreatePanelSettingService(SoapParams soapParams)
        {
            var panelSettingService = new PanelSettingService();
            panelSettingService.Url = panelSettingService.Url.Replace(DefaultHost, soapParams.Uri);
            panelSettingService.Timeout = soapParams.SoapTimeout;

            return panelSettingService;
        }

        #endregion
    }
}
