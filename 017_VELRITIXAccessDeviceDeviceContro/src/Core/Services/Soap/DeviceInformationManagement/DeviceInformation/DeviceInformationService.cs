namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation {
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;

    /// <summary>
    /// SOAP client of the device information service (identification, constitution and
    /// functionality of the device), laid out like the other generated service clients.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DeviceInformationService : SoapClientService, IDeviceInformationService {

        private const string Prefix = "ns1";

        public const string @namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information";

        public USERTOKEN_ENTRY UserToken { get { return userToken; } set { userToken = value; } }

        private USERTOKEN_ENTRY userToken = new USERTOKEN_ENTRY();

        public DeviceInformationService() : base("http://127.0.0.1:9090/ws/km-wsdl/information/device_information") {}

        [return: System.Xml.Serialization.XmlElementAttribute("get_service_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information")]
        public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information")] get_service_informationRequest get_service_informationRequest) {
            SoapRequest request = new SoapRequest(Prefix, "get_service_information", @namespace, UserToken.token);
            return (get_service_informationResponse)Invoke(request, typeof(get_service_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_device_identification_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information")]
        public get_device_identification_informationResponse get_device_identification_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information")] get_device_identification_informationRequest get_device_identification_informationRequest) {
            SoapRequest request = new SoapRequest(Prefix, "get_device_identification_information", @namespace, UserToken.token);
            return (get_device_identification_informationResponse)Invoke(request, typeof(get_device_identification_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_device_constitution_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information")]
        public get_device_constitution_informationResponse get_device_constitution_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information")] get_device_constitution_informationRequest get_device_constitution_informationRequest) {
            SoapRequest request = new SoapRequest(Prefix, "get_device_constitution_information", @namespace, UserToken.token);
            return (get_device_constitution_informationResponse)Invoke(request, typeof(get_device_constitution_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_device_functionality_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information")]
        public get_device_functionality_informationResponse get_device_functionality_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information")] get_device_functionality_informationRequest get_device_functionality_informationRequest) {
            SoapRequest request = new SoapRequest(Prefix, "get_device_functionality_information", @namespace, UserToken.token);
            return (get_device_functionality_informationResponse)Invoke(request, typeof(get_device_functionality_informationResponse));
        }
    }
}
