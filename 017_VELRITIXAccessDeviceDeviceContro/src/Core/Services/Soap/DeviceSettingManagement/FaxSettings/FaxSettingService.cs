namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings
{
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ComponentModel;
    using SoapBase = VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
    using System.Xml;
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]    public class FaxSettingService : SoapBase.SoapClientService, FaxSettings.IFaxSettingService
    {
        
        public const string @namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting";
        
        private const string NamespacePrefix = "ns1";
        
        private USERTOKEN_ENTRY userToken;

        public USERTOKEN_ENTRY UserToken
        { get { return userToken; } set { userToken = value; } }
        
        public FaxSettingService() : 
                base(@"http://127.0.0.1:9090/ws/km-wsdl/setting/fax_setting")
        {
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_service_informationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] get_service_informationRequest get_service_informationRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "get_service_information", 
                    @namespace, UserToken.token);
            return ((get_service_informationResponse)(this.Invoke(req, typeof(get_service_informationResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("set_fax_configurationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public set_fax_configurationResponse set_fax_configuration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] set_fax_configurationRequest set_fax_configurationRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "set_fax_configuration", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "fax_configuration", set_fax_configurationRequest.fax_configuration);
            req.addParam(NamespacePrefix, @namespace, "type", set_fax_configurationRequest.type);
            return ((set_fax_configurationResponse)(this.Invoke(req, typeof(set_fax_configurationResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_fax_configurationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public get_fax_configurationResponse get_fax_configuration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] get_fax_configurationRequest get_fax_configurationRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "get_fax_configuration", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "type", get_fax_configurationRequest.type);
            return ((get_fax_configurationResponse)(this.Invoke(req, typeof(get_fax_configurationResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_fax_configuration_capabilityResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public get_fax_configuration_capabilityResponse get_fax_configuration_capability([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] get_fax_configuration_capabilityRequest get_fax_configuration_capabilityRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "get_fax_configuration_capability", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "type", get_fax_configuration_capabilityRequest.type);
            return ((get_fax_configuration_capabilityResponse)(this.Invoke(req, typeof(get_fax_configuration_capabilityResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("set_ifax_configurationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public set_ifax_configurationResponse set_ifax_configuration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] set_ifax_configurationRequest set_ifax_configurationRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "set_ifax_configuration", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "ifax_configuration", set_ifax_configurationRequest.ifax_configuration);
            req.addParam(NamespacePrefix, @namespace, "type", set_ifax_configurationRequest.type);
            return ((set_ifax_configurationResponse)(this.Invoke(req, typeof(set_ifax_configurationResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_ifax_configurationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public get_ifax_configurationResponse get_ifax_configuration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] get_ifax_configurationRequest get_ifax_configurationRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "get_ifax_configuration", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "type", get_ifax_configurationRequest.type);
            return ((get_ifax_configurationResponse)(this.Invoke(req, typeof(get_ifax_configurationResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_ifax_configuration_capabilityResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public get_ifax_configuration_capabilityResponse get_ifax_configuration_capability([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] get_ifax_configuration_capabilityRequest get_ifax_configuration_capabilityRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "get_ifax_configuration_capability", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "type", get_ifax_configuration_capabilityRequest.type);
            return ((get_ifax_configuration_capabilityResponse)(this.Invoke(req, typeof(get_ifax_configuration_capabilityResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_forward_information_for_all_receiveResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public update_forward_information_for_all_receiveResponse update_forward_information_for_all_receive([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] update_forward_information_for_all_receiveRequest update_forward_information_for_all_receiveRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "update_forward_information_for_all_receive", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "forward_information", update_forward_information_for_all_receiveRequest.forward_information);
            return ((update_forward_information_for_all_receiveResponse)(this.Invoke(req, typeof(update_forward_information_for_all_receiveResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_forward_information_for_all_receiveResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public get_forward_information_for_all_receiveResponse get_forward_information_for_all_receive([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] get_forward_information_for_all_receiveRequest get_forward_information_for_all_receiveRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "get_forward_information_for_all_receive", 
                    @namespace, UserToken.token);
            return ((get_forward_information_for_all_receiveResponse)(this.Invoke(req, typeof(get_forward_information_for_all_receiveResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_forward_information_for_not_complyingResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public update_forward_information_for_not_complyingResponse update_forward_information_for_not_complying([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] update_forward_information_for_not_complyingRequest update_forward_information_for_not_complyingRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "update_forward_information_for_not_complying", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "forward_information", update_forward_information_for_not_complyingRequest.forward_information);
            return ((update_forward_information_for_not_complyingResponse)(this.Invoke(req, typeof(update_forward_information_for_not_complyingResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_forward_information_for_not_complyingResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public get_forward_information_for_not_complyingResponse get_forward_information_for_not_complying([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] get_forward_information_for_not_complyingRequest get_forward_information_for_not_complyingRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "get_forward_information_for_not_complying", 
                    @namespace, UserToken.token);
            return ((get_forward_information_for_not_complyingResponse)(this.Invoke(req, typeof(get_forward_information_for_not_complyingResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_forward_informationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public add_forward_informationResponse add_forward_information([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        [System.Xml.Serialization.XmlArrayItemAttribute("forward_information", IsNullable=false)] FORWARD_INFORMATION_ENTRY[] add_forward_informationRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "add_forward_information", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "forward_information", add_forward_informationRequest);
            return ((add_forward_informationResponse)(this.Invoke(req, typeof(add_forward_informationResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_forward_informationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public update_forward_informationResponse update_forward_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] update_forward_informationRequest update_forward_informationRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "update_forward_information", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "forward_information", update_forward_informationRequest.forward_information);
            req.addParam(NamespacePrefix, @namespace, "requirement_number", update_forward_informationRequest.requirement_number);
            return ((update_forward_informationResponse)(this.Invoke(req, typeof(update_forward_informationResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_forward_informationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public delete_forward_informationResponse delete_forward_information([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        [System.Xml.Serialization.XmlArrayItemAttribute("requirement_number", IsNullable=false)] int[] delete_forward_informationRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "delete_forward_information", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "requirement_number", delete_forward_informationRequest);
            return ((delete_forward_informationResponse)(this.Invoke(req, typeof(delete_forward_informationResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_forward_information_by_requirement_numberResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public search_forward_information_by_requirement_numberResponse search_forward_information_by_requirement_number([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] search_forward_information_by_requirement_numberRequest search_forward_information_by_requirement_numberRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "search_forward_information_by_requirement_number", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "requirement_number", search_forward_information_by_requirement_numberRequest.requirement_number);
            return ((search_forward_information_by_requirement_numberResponse)(this.Invoke(req, typeof(search_forward_information_by_requirement_numberResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_forward_information_by_forward_conditionResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public search_forward_information_by_forward_conditionResponse search_forward_information_by_forward_condition([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] search_forward_information_by_forward_conditionRequest search_forward_information_by_forward_conditionRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "search_forward_information_by_forward_condition", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "forward_condition", search_forward_information_by_forward_conditionRequest.forward_condition);
            req.addParam(NamespacePrefix, @namespace, "requirement_type", search_forward_information_by_forward_conditionRequest.requirement_type);
            return ((search_forward_information_by_forward_conditionResponse)(this.Invoke(req, typeof(search_forward_information_by_forward_conditionResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_forward_information_enumerationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public create_forward_information_enumerationResponse create_forward_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] create_forward_information_enumerationRequest create_forward_information_enumerationRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "create_forward_information_enumeration", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "number", create_forward_information_enumerationRequest.number);
            return ((create_forward_information_enumerationResponse)(this.Invoke(req, typeof(create_forward_information_enumerationResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_forward_information_listResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public get_forward_information_listResponse get_forward_information_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] get_forward_information_listRequest get_forward_information_listRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "get_forward_information_list", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "enumeration", get_forward_information_listRequest.enumeration);
            return ((get_forward_information_listResponse)(this.Invoke(req, typeof(get_forward_information_listResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_forward_information_enumerationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public destroy_forward_information_enumerationResponse destroy_forward_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] destroy_forward_information_enumerationRequest destroy_forward_information_enumerationRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "destroy_forward_information_enumeration", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "enumeration", destroy_forward_information_enumerationRequest.enumeration);
            return ((destroy_forward_information_enumerationResponse)(this.Invoke(req, typeof(destroy_forward_information_enumerationResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_forward_information_countResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public get_forward_information_countResponse get_forward_information_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] get_forward_information_countRequest get_forward_information_countRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "get_forward_information_count", 
                    @namespace, UserToken.token);
            return ((get_forward_information_countResponse)(this.Invoke(req, typeof(get_forward_information_countResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_forward_addressResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public add_forward_addressResponse add_forward_address([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] add_forward_addressRequest add_forward_addressRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "add_forward_address", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "forward_address", add_forward_addressRequest.forward_address);
            req.addParam(NamespacePrefix, @namespace, "requirement_number", add_forward_addressRequest.requirement_number);
            return ((add_forward_addressResponse)(this.Invoke(req, typeof(add_forward_addressResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_forward_addressResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public update_forward_addressResponse update_forward_address([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] update_forward_addressRequest update_forward_addressRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "update_forward_address", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "forward_address", update_forward_addressRequest.forward_address);
            req.addParam(NamespacePrefix, @namespace, "requirement_number", update_forward_addressRequest.requirement_number);
            return ((update_forward_addressResponse)(this.Invoke(req, typeof(update_forward_addressResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_forward_addressResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public delete_forward_addressResponse delete_forward_address([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] delete_forward_addressRequest delete_forward_addressRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "delete_forward_address", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "address_index", delete_forward_addressRequest.address_index);
            req.addParam(NamespacePrefix, @namespace, "requirement_number", delete_forward_addressRequest.requirement_number);
            return ((delete_forward_addressResponse)(this.Invoke(req, typeof(delete_forward_addressResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_forward_address_enumerationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public create_forward_address_enumerationResponse create_forward_address_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] create_forward_address_enumerationRequest create_forward_address_enumerationRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "create_forward_address_enumeration", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "number", create_forward_address_enumerationRequest.number);
            req.addParam(NamespacePrefix, @namespace, "requirement_number", create_forward_address_enumerationRequest.requirement_number);
            return ((create_forward_address_enumerationResponse)(this.Invoke(req, typeof(create_forward_address_enumerationResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_forward_address_listResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public get_forward_address_listResponse get_forward_address_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] get_forward_address_listRequest get_forward_address_listRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "get_forward_address_list", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "enumeration", get_forward_address_listRequest.enumeration);
            return ((get_forward_address_listResponse)(this.Invoke(req, typeof(get_forward_address_listResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_forward_address_enumerationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public destroy_forward_address_enumerationResponse destroy_forward_address_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")] destroy_forward_address_enumerationRequest destroy_forward_address_enumerationRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "destroy_forward_address_enumeration", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "enumeration", destroy_forward_address_enumerationRequest.enumeration);
            return ((destroy_forward_address_enumerationResponse)(this.Invoke(req, typeof(destroy_forward_address_enumerationResponse))));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_forward_address_countResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        public get_forward_address_countResponse get_forward_address_count([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
        [System.Xml.Serialization.XmlArrayItemAttribute("requirement_number", IsNullable=false)] int[] get_forward_address_countRequest)
        {
            SoapBase.SoapRequest req = new SoapBase.SoapRequest(NamespacePrefix, "get_forward_address_count", 
                    @namespace, UserToken.token);
            req.addParam(NamespacePrefix, @namespace, "requirement_number", get_forward_address_countRequest);
            return ((get_forward_address_countResponse)(this.Invoke(req, typeof(get_forward_address_countResponse))));
        }
    }
}
