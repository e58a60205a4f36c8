/*
 * Sends firmware update commands to the device over SOAP and returns its typed replies. Every
 * operation follows one path: build a SoapRequest from the shared prefix, the operation name, the
 * service namespace and the session token, add the request's fields as parameters, then hand it to
 * the inherited Invoke with the response type and cast the result. UserToken is the state all
 * three calls share, so it must be set before any of them.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade
{
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

    /// <summary>
    /// Client of the device's firmware upgrade web service: starts a firmware (or card reader
    /// firmware) update from files served by a host, and reports the state of its download.
    /// The default address is replaced by the caller with the device's.
    /// </summary>
    public class FirmwareUpdateService : SoapClientService, IFirmwareUpdateService
    {
        /// <summary>
        /// Written with @ because namespace is a C# keyword; used both for the operation and for
        /// each of its parameters.
        /// </summary>
        public const string @namespace = "http://www.cydalio.com/ws/km-wsdl/extension/firmware_upgrade";

        /// <summary>
        /// One prefix serves the operation and every parameter, all paired with the same namespace.
        /// </summary>
        private const string Prefix = "ns1";

        /// <summary>
        /// Url and Timeout, which the interface requires, are not declared here and so come from
        /// SoapClientService.
        /// </summary>
        public FirmwareUpdateService()
            : base("http://127.0.0.1:9090/ws/km-wsdl/extension/firmware_upgrade")
        {
        }

        public USERTOKEN_ENTRY UserToken { get; set; }

        public start_firmware_updateResponse start_firmware_update(start_firmware_updateRequest start_firmware_updateRequest)
        {
            // UserToken is dereferenced here, so calling before it is set throws
            // NullReferenceException.
            SoapRequest request = new SoapRequest(Prefix, "start_firmware_update", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "host_information", start_firmware_updateRequest.host_information);
            request.addParam(Prefix, @namespace, "port_number", start_firmware_updateRequest.port_number);
            request.addParam(Prefix, @namespace, "path", start_firmware_updateRequest.path);
            request.addParam(Prefix, @namespace, "master_file_name", start_firmware_updateRequest.master_file_name);
            // Invoke is given the expected response type; the cast narrows its result to that
            // type.
            return (start_firmware_updateResponse)Invoke(request, typeof(start_firmware_updateResponse));
        }

        public start_card_reader_firmware_updateResponse start_card_reader_firmware_update(start_card_reader_firmware_updateRequest start_card_reader_firmware_updateRequest)
        {
            SoapRequest request = new SoapRequest(Prefix, "start_card_reader_firmware_update", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "host_information", start_card_reader_firmware_updateRequest.host_information);
            request.addParam(Prefix, @namespace, "port_number", start_card_reader_firmware_updateRequest.port_number);
            request.addParam(Prefix, @namespace, "path", start_card_reader_firmware_updateRequest.path);
            // The card reader variant sends file_name where the main update sends
            // master_file_name; host, port and path are the same.
            request.addParam(Prefix, @namespace, "file_name", start_card_reader_firmware_updateRequest.file_name);
            return (start_card_reader_firmware_updateResponse)Invoke(request, typeof(start_card_reader_firmware_updateResponse));
        }

        public get_download_statusResponse get_download_status(get_download_statusRequest get_download_statusRequest)
        {
            SoapRequest request = new SoapRequest(Prefix, "get_download_status", @namespace, UserToken.token);
            // Only the id is sent; the reply pairs a result code with a STATUS_TYPE.
            request.addParam(Prefix, @namespace, "id", get_download_statusRequest.id);
            return (get_download_statusResponse)Invoke(request, typeof(get_download_statusResponse));
        }
    }
}
