using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance
{
    [GeneratedCode("wsdl", "4.0.30319.18020")]
    [DebuggerStepThrough]
    public sealed class MaintenanceService : SoapClientService
    {
        public new const string @namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance";
        public USERTOKEN_ENTRY UserToken { get; set; }
        private const string NS_Prefix = "ns1";

        public MaintenanceService() : base("http://127.0.0.1:9090/ws/km-wsdl/information/maintenance")
        {
        }

        [return: XmlElement("get_service_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
        public get_service_informationResponse get_service_information([XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance")] get_service_informationRequest get_service_informationRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "get_service_information", @namespace, this.UserToken.token);
            return (get_service_informationResponse)Invoke(request, typeof(get_service_informationResponse));
        }

        [return: XmlElement("register_to_maintenance_managerResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
        public register_to_maintenance_managerResponse register_to_maintenance_manager([XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance")] register_to_maintenance_managerRequest register_to_maintenance_managerRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "register_to_maintenance_manager", MaintenanceService.@namespace, this.UserToken.token);
            request.addParam("ns1", MaintenanceService.@namespace, "url", register_to_maintenance_managerRequest.url);
            request.addParam("ns1", MaintenanceService.@namespace, "remote_maintenance_credential", register_to_maintenance_managerRequest.remote_maintenance_credential);
            if (register_to_maintenance_managerRequest.device_description != null)
            {
                request.addParam("ns1", MaintenanceService.@namespace, "device_description", register_to_maintenance_managerRequest.device_description);
            }
            return (register_to_maintenance_managerResponse)Invoke(request, typeof(register_to_maintenance_managerResponse));
        }

        [return: XmlElement("unregister_from_maintenance_managerResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
        public unregister_from_maintenance_managerResponse unregister_from_maintenance_manager([XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance")] unregister_from_maintenance_managerRequest unregister_from_maintenance_managerRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "unregister_from_maintenance_manager", @namespace, this.UserToken.token);
            return (unregister_from_maintenance_managerResponse)Invoke(request, typeof(unregister_from_maintenance_managerResponse));
        }

        [return: XmlElement("check_maintenance_manager_registration_statusResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
        public check_maintenance_manager_registration_statusResponse check_maintenance_manager_registration_status([XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance")] check_maintenance_manager_registration_statusRequest check_maintenance_manager_registration_statusRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "check_maintenance_manager_registration_status", @namespace, this.UserToken.token);
            return (check_maintenance_manager_registration_statusResponse)Invoke(request, typeof(check_maintenance_manager_registration_statusResponse));
        }

        [return: XmlElement("get_event_logResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
        public get_event_logResponse get_event_log([XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance")] get_event_logRequest get_event_logRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "get_event_log", @namespace, this.UserToken.token);
            return (get_event_logResponse)Invoke(request, typeof(get_event_logResponse));
        }

        [return: XmlElement("get_event_counter_logResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
        public get_event_counter_logResponse get_event_counter_log([XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance")] get_event_counter_logRequest get_event_counter_logRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "get_event_counter_log", @namespace, this.UserToken.token);
            return (get_event_counter_logResponse)Invoke(request, typeof(get_event_counter_logResponse));
        }

        [return: XmlElement("get_maintenance_mail_settingResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
        public get_maintenance_mail_settingResponse get_maintenance_mail_setting([XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance")] get_maintenance_mail_settingRequest get_maintenance_mail_settingRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "get_maintenance_mail_setting", @namespace, this.UserToken.token);
            request.addParam("ns1", MaintenanceService.@namespace, "type", get_maintenance_mail_settingRequest.type);
            return (get_maintenance_mail_settingResponse)Invoke(request, typeof(get_maintenance_mail_settingResponse));
        }

        [return: XmlElement("set_maintenance_mail_settingResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
        public set_maintenance_mail_settingResponse set_maintenance_mail_setting([XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance")] set_maintenance_mail_settingRequest set_maintenance_mail_settingRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "set_maintenance_mail_setting", @namespace, this.UserToken.token);
            request.addParam("ns1", MaintenanceService.@namespace, "type", set_maintenance_mail_settingRequest.type);
            request.addParam("ns1", MaintenanceService.@namespace, "information", set_maintenance_mail_settingRequest.information);
            return (set_maintenance_mail_settingResponse)Invoke(request, typeof(set_maintenance_mail_settingResponse));
        }
    }
}
