using Auth = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation
{
    /// <summary>
    /// SOAP client of the device information service.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public sealed class DeviceInformationService : Adaptors.Soap.SoapClientService, IDeviceInformationService
    {
        public const string @namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information";
        private const string ns = "ns1";

        public Auth.USERTOKEN_ENTRY UserToken { get; set; } = new Auth.USERTOKEN_ENTRY();

        public DeviceInformationService() : base("http://127.0.0.1:9090/ws/km-wsdl/information/device_information")
        {
        }

        public get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest)
        {
            var request = new Adaptors.Soap.SoapRequest(ns, "get_service_information", @namespace, UserToken.token);
            return (get_service_informationResponse)Invoke(request, typeof(get_service_informationResponse));
        }

        public get_device_identification_informationResponse get_device_identification_information(get_device_identification_informationRequest get_device_identification_informationRequest)
        {
            var request = new Adaptors.Soap.SoapRequest(ns, "get_device_identification_information", @namespace, UserToken.token);
            return (get_device_identification_informationResponse)Invoke(request, typeof(get_device_identification_informationResponse));
        }

        public get_device_constitution_informationResponse get_device_constitution_information(get_device_constitution_informationRequest get_device_constitution_informationRequest)
        {
            var request = new Adaptors.Soap.SoapRequest(ns, "get_device_constitution_information", @namespace, UserToken.token);
            return (get_device_constitution_informationResponse)Invoke(request, typeof(get_device_constitution_informationResponse));
        }

        public get_device_functionality_informationResponse get_device_functionality_information(get_device_functionality_informationRequest get_device_functionality_informationRequest)
        {
            var request = new Adaptors.Soap.SoapRequest(ns, "get_device_functionality_information", @namespace, UserToken.token);
            return (get_device_functionality_informationResponse)Invoke(request, typeof(get_device_functionality_informationResponse));
        }
    }
}
