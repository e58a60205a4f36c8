using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{

    [GeneratedCode("wsdl", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public sealed class DeviceSettingService : SoapClientService, IDeviceSettingService
    {
        public USERTOKEN_ENTRY UserToken
        {
            get
            {
                return _userToken;
            }
            set
            {
                _userToken = value;
            }
        }

        public DeviceSettingService() :
            base("http://127.0.0.1:9090/ws/km-wsdl/setting/device_setting")
        {
        }

        [return: XmlElement("get_service_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public get_service_informationResponse get_service_information([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")] get_service_informationRequest get_service_informationRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "get_service_information", DeviceSettingService.@namespace, UserToken.token);
            return (get_service_informationResponse)Invoke(request, typeof(get_service_informationResponse));

        }

        [return: XmlElement("get_network_settingResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public get_network_settingResponse get_network_setting([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")] get_network_settingRequest get_network_settingRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "get_network_setting", DeviceSettingService.@namespace, UserToken.token);
            request.addParam("ns1", DeviceSettingService.@namespace, "type", get_network_settingRequest.type);
            return (get_network_settingResponse)Invoke(request, typeof(get_network_settingResponse));

        }

        [return: XmlElement("set_network_settingResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public set_network_settingResponse set_network_setting([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")] set_network_settingRequest set_network_settingRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "set_network_setting", DeviceSettingService.@namespace, UserToken.token);
            request.addParam("ns1", DeviceSettingService.@namespace, "type", set_network_settingRequest.type);
            request.addParam("ns1", DeviceSettingService.@namespace, "information", set_network_settingRequest.information);
            return (set_network_settingResponse)Invoke(request, typeof(set_network_settingResponse));

        }

        [return: XmlElement("get_network_setting_capabilityResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public get_network_setting_capabilityResponse get_network_setting_capability([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")] get_network_setting_capabilityRequest get_network_setting_capabilityRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "get_network_setting_capability", DeviceSettingService.@namespace, UserToken.token);
            request.addParam("ns1", DeviceSettingService.@namespace, "type", get_network_setting_capabilityRequest.type);
            return (get_network_setting_capabilityResponse)Invoke(request, typeof(get_network_setting_capabilityResponse));

        }

        [return: XmlElement("get_print_settingResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public get_print_settingResponse get_print_setting([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")] get_print_settingRequest get_print_settingRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "get_print_setting", DeviceSettingService.@namespace, UserToken.token);
            request.addParam("ns1", DeviceSettingService.@namespace, "type", get_print_settingRequest.type);
            return (get_print_settingResponse)Invoke(request, typeof(get_print_settingResponse));

        }

        [return: XmlElement("set_print_settingResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public set_print_settingResponse set_print_setting([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")] set_print_settingRequest set_print_settingRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "set_print_setting", DeviceSettingService.@namespace, UserToken.token);
            request.addParam("ns1", DeviceSettingService.@namespace, "information", set_print_settingRequest.information);
            request.addParam("ns1", DeviceSettingService.@namespace, "type", set_print_settingRequest.type);
            return (set_print_settingResponse)Invoke(request, typeof(set_print_settingResponse));

        }

        [return: XmlElement("get_print_setting_capabilityResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public get_print_setting_capabilityResponse get_print_setting_capability([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")] get_print_setting_capabilityRequest get_print_setting_capabilityRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "get_print_setting_capability", DeviceSettingService.@namespace, UserToken.token);
            request.addParam("ns1", DeviceSettingService.@namespace, "type", get_print_setting_capabilityRequest.type);
            return (get_print_setting_capabilityResponse)Invoke(request, typeof(get_print_setting_capabilityResponse));

        }

        [return: XmlElement("get_system_settingResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public get_system_settingResponse get_system_setting([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")] get_system_settingRequest get_system_settingRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "get_system_setting", DeviceSettingService.@namespace, UserToken.token);
            request.addParam("ns1", DeviceSettingService.@namespace, "type", get_system_settingRequest.type);
            return (get_system_settingResponse)Invoke(request, typeof(get_system_settingResponse));

        }

        [return: XmlElement("set_system_settingResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public set_system_settingResponse set_system_setting([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")] set_system_settingRequest set_system_settingRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "set_system_setting", DeviceSettingService.@namespace, UserToken.token);
            request.addParam("ns1", DeviceSettingService.@namespace, "type", set_system_settingRequest.type);
            request.addParam("ns1", DeviceSettingService.@namespace, "information", set_system_settingRequest.information);
            return (set_system_settingResponse)Invoke(request, typeof(set_system_settingResponse));

        }

        [return: XmlElement("get_system_setting_capabilityResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public get_system_setting_capabilityResponse get_system_setting_capability([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")] get_system_setting_capabilityRequest get_system_setting_capabilityRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "get_system_setting_capability", DeviceSettingService.@namespace, UserToken.token);
            request.addParam("ns1", DeviceSettingService.@namespace, "type", get_system_setting_capabilityRequest.type);
            return (get_system_setting_capabilityResponse)Invoke(request, typeof(get_system_setting_capabilityResponse));

        }

        [return: XmlElement("get_job_settingResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public get_job_settingResponse get_job_setting([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")] get_job_settingRequest get_job_settingRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "get_job_setting", DeviceSettingService.@namespace, UserToken.token);
            request.addParam("ns1", DeviceSettingService.@namespace, "type", get_job_settingRequest.type);
            return (get_job_settingResponse)Invoke(request, typeof(get_job_settingResponse));

        }

        [return: XmlElement("set_job_settingResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public set_job_settingResponse set_job_setting([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")] set_job_settingRequest set_job_settingRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "set_job_setting", DeviceSettingService.@namespace, UserToken.token);
            request.addParam("ns1", DeviceSettingService.@namespace, "information", set_job_settingRequest.information);
            request.addParam("ns1", DeviceSettingService.@namespace, "type", set_job_settingRequest.type);
            return (set_job_settingResponse)Invoke(request, typeof(set_job_settingResponse));

        }

        [return: XmlElement("get_job_setting_capabilityResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public get_job_setting_capabilityResponse get_job_setting_capability([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")] get_job_setting_capabilityRequest get_job_setting_capabilityRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "get_job_setting_capability", DeviceSettingService.@namespace, UserToken.token);
            request.addParam("ns1", DeviceSettingService.@namespace, "type", get_job_setting_capabilityRequest.type);
            return (get_job_setting_capabilityResponse)Invoke(request, typeof(get_job_setting_capabilityResponse));

        }

        public const string @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting";
        private const string NamespacePrefix = "ns1";
        private USERTOKEN_ENTRY _userToken = new USERTOKEN_ENTRY();
    }
}
