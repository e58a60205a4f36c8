/*
 * Drives a device firmware update over SOAP. Constructing the communicator logs in at once through
 * SoapAuthenticationAuthorizationCommunicator and hands the user token to a firmware update proxy
 * built from the same SoapParams. SendUpdateRequest starts an update and returns its id, which
 * CheckDownloadStatus then takes to poll progress. Both calls report failure in their result
 * objects instead of throwing. Logout ends the session the constructor opened.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade;
using OBROVIK.Utility.Ioc;
using System;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    public sealed class SoapFirmwareUpdateCommunicator
    {
        private readonly IFirmwareUpdateService _pFirmwareUpdateService;
        private readonly SoapAuthenticationAuthorizationCommunicator m_pSoapAuthenticationAuthorizationCommunicator;

        /// <summary>
        /// Entries are logged under the SoapAuthenticationAuthorizationCommunicator category, and
        /// the logger is resolved lazily from the IoC container.
        /// </summary>
        private readonly Lazy<ILogger<SoapAuthenticationAuthorizationCommunicator>> _log =
            IoC.Instance().GetLazy<ILogger<SoapAuthenticationAuthorizationCommunicator>>();

        public ILogger<SoapAuthenticationAuthorizationCommunicator> Log
        {
            get { return _log.Value; }
        }

        /// <summary>
        /// Throws whatever LoginSystem throws (exc_timeout or auth_fail), so no instance exists
        /// without a successful login. The token has to be set on the proxy before any call below
        /// runs.
        /// </summary>
        public SoapFirmwareUpdateCommunicator(SoapParams soapParams)
        {
            m_pSoapAuthenticationAuthorizationCommunicator = new SoapAuthenticationAuthorizationCommunicator(soapParams);
            m_pSoapAuthenticationAuthorizationCommunicator.LoginSystem();
            _pFirmwareUpdateService = CreateFirmwareUpdateService(soapParams);
            _pFirmwareUpdateService.UserToken = m_pSoapAuthenticationAuthorizationCommunicator.UserToken;
        }

        private static IFirmwareUpdateService CreateFirmwareUpdateService(SoapParams pSoapParams)
        {
            IFirmwareUpdateService firmwareUpdateService = new FirmwareUpdateService();
            // Uses the same Url rewriting as the authentication communicator: the fixed default
            // prefix becomes SoapParams.Uri.
            firmwareUpdateService.Url = firmwareUpdateService.Url.Replace("http://127.0.0.1:9090", pSoapParams.Uri);
            firmwareUpdateService.Timeout = pSoapParams.SoapTimeout;
            return firmwareUpdateService;
        }

        /// <summary>
        /// A null response, or one without idSpecified, leaves the result as newly constructed. Any
        /// exception from the proxy sets RESULT_CODE_FAILURE instead of propagating.
        /// </summary>
        public FirmwareUpdateResult SendUpdateRequest(SoapFirmwareUpdateParams firmwareUpgradeParams)
        {
            Log.LogDebug("SoapFirmwareUpdateCommunicator.SendUpgradeRequest(): Started");

            FirmwareUpdateResult firmwareUpgradeResult = new FirmwareUpdateResult();
            // The request is built outside the try, so a null parameter object throws to the
            // caller instead of becoming RESULT_CODE_FAILURE.
            start_firmware_updateRequest startfirmwareUpdateRequest = CreateStartFirmwareUpdateRequest(firmwareUpgradeParams);

            try
            {
                start_firmware_updateResponse startfirmwareUpdateResponse = _pFirmwareUpdateService.start_firmware_update(startfirmwareUpdateRequest);

                // Id and Result are copied only together, so a response carrying a result but no
                // id is dropped.
                if (startfirmwareUpdateResponse != null && startfirmwareUpdateResponse.idSpecified)
                {
                    firmwareUpgradeResult.Id = startfirmwareUpdateResponse.id;
                    firmwareUpgradeResult.Result = startfirmwareUpdateResponse.result;
                }
            }
            catch (Exception exception)
            {
                Log.LogError("SoapFirmwareUpdateCommunicator.SendUpgradeRequest(): Exception caught: {0}", exception);
                firmwareUpgradeResult.Result = RESULT_CODE_TYPE.RESULT_CODE_FAILURE;
            }

            Log.LogDebug("SoapFirmwareUpdateCommunicator.SendUpgradeRequest(): Finished");

            return firmwareUpgradeResult;
        }

        /// <summary>
        /// Takes the id returned by SendUpdateRequest. A null response leaves Result and Status as
        /// constructed, and any exception sets RESULT_CODE_FAILURE instead of propagating.
        /// </summary>
        public DownloadStatusResult CheckDownloadStatus(int id)
        {
            Log.LogDebug("SoapFirmwareUpdateCommunicator.CheckDownloadStatus(): Started");

            DownloadStatusResult downloadStatusResult = new DownloadStatusResult();

            get_download_statusRequest getDownloadStatusRequest = new get_download_statusRequest();
            getDownloadStatusRequest.id = id;
            try
            {
                get_download_statusResponse getDownloadStatusResponse = _pFirmwareUpdateService.get_download_status(getDownloadStatusRequest);
                if (getDownloadStatusResponse != null)
                {
                    downloadStatusResult.Result = getDownloadStatusResponse.result;
                    downloadStatusResult.Status = getDownloadStatusResponse.status;
                }
            }
            catch (Exception exception)
            {
                Log.LogError("SoapFirmwareUpdateCommunicator.CheckDownloadStatus(): Exception caught: {0}", exception);
                downloadStatusResult.Result = RESULT_CODE_TYPE.RESULT_CODE_FAILURE;
            }

            Log.LogDebug("SoapFirmwareUpdateCommunicator.CheckDownloadStatus(): Finished");

            return downloadStatusResult;
        }

        /// <summary>
        /// host_information is always sent, but host name, IPv4 and IPv6 are each filled only when
        /// non-empty. With params from SoapFirmwareUpdateParams.Create, only the IPv4 entry can be
        /// set, because HostName and Ipv6Address stay empty. Port, path and master file name are
        /// copied unconditionally.
        /// </summary>
        private static start_firmware_updateRequest CreateStartFirmwareUpdateRequest(SoapFirmwareUpdateParams pSoapFirmwareUpdateParams)
        {
            start_firmware_updateRequest request = new start_firmware_updateRequest();
            request.host_information = new HOST_INFORMATION_ENTRY();

            if (!String.IsNullOrEmpty(pSoapFirmwareUpdateParams.HostName))
            {
                request.host_information.host_name = pSoapFirmwareUpdateParams.HostName;
            }
            if (!String.IsNullOrEmpty(pSoapFirmwareUpdateParams.Ipv4Address))
            {
                request.host_information.ipv4_address = new IPV4_ADDRESS_TYPE();
                request.host_information.ipv4_address.Value = pSoapFirmwareUpdateParams.Ipv4Address;
            }
            if (!String.IsNullOrEmpty(pSoapFirmwareUpdateParams.Ipv6Address))
            {
                request.host_information.ipv6_address = new IPV6_ADDRESS_TYPE();
                request.host_information.ipv6_address.Value = pSoapFirmwareUpdateParams.Ipv6Address;
            }

            request.port_number = pSoapFirmwareUpdateParams.PortNumber;
            request.path = pSoapFirmwareUpdateParams.Path;
            request.master_file_name = pSoapFirmwareUpdateParams.MasterFileName;

            return request;
        }

        public void Logout()
        {
            // Delegates to LogoutSystem, which logs and swallows SOAP errors, so Logout does not
            // throw from the call.
            m_pSoapAuthenticationAuthorizationCommunicator?.LogoutSystem(m_pSoapAuthenticationAuthorizationCommunicator.UserToken);
        }
    }
}
