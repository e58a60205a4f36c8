namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
    using System.CodeDom.Compiler;
    using System.ComponentModel.Design;
    using System.Net.Security;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]  // add class attributes
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PanelSettingService : SoapClientService, IPanelSettingService
    {
        public const string @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting";

        private const string NS_Prefix = "ns1";
        public USERTOKEN_ENTRY UserToken { get; set; }
        public int ChainId { get; set; }

        public PanelSettingService() : 
        base("http://127.0.0.1:9090/ws/km-wsdl/setting/panel_setting")
        {
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_service_informationResponse", Namespace= "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]  // add missing namespace
        public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElementAttribute(Namespace= "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_service_informationRequest get_service_informationRequest)
        {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_service_information", @namespace, UserToken.token);
            return (get_service_informationResponse)base.Invoke(request, typeof(get_service_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("set_panel_configurationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public set_panel_configurationResponse set_panel_configuration([System.Xml.Serialization.XmlElementAttribute(Namespace= "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] set_panel_configurationRequest set_panel_configurationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "set_panel_configuration", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "panel_configuration", set_panel_configurationRequest.panel_configuration);
            return (set_panel_configurationResponse)base.Invoke(request, typeof(set_panel_configurationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_panel_configurationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_panel_configurationResponse get_panel_configuration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_panel_configurationRequest get_panel_configurationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_panel_configuration", @namespace, UserToken.token);
            return (get_panel_configurationResponse)base.Invoke(request, typeof(get_panel_configurationResponse));
        }


        [return: System.Xml.Serialization.XmlElementAttribute("add_one_touch_keyResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public add_one_touch_keyResponse add_one_touch_key([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting"), System.Xml.Serialization.XmlArrayItemAttribute("information", IsNullable=false)] ONE_TOUCH_KEY_ENTRY[] add_one_touch_keyRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "add_one_touch_key", @namespace, UserToken.token);
            foreach (ONE_TOUCH_KEY_ENTRY param in add_one_touch_keyRequest) {
                request.addParam(NS_Prefix, @namespace, "information", param);
            }
            return (add_one_touch_keyResponse)base.Invoke(request, typeof(add_one_touch_keyResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_one_touch_keyResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public update_one_touch_keyResponse update_one_touch_key([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting"), System.Xml.Serialization.XmlArrayItemAttribute("information", IsNullable=false)] ONE_TOUCH_KEY_ENTRY[] update_one_touch_keyRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "update_one_touch_key", @namespace, UserToken.token);
            foreach (ONE_TOUCH_KEY_ENTRY param in update_one_touch_keyRequest) {
                request.addParam(NS_Prefix, @namespace, "information", param);
            }
            return (update_one_touch_keyResponse)base.Invoke(request, typeof(update_one_touch_keyResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_one_touch_keyResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public delete_one_touch_keyResponse delete_one_touch_key([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting"), System.Xml.Serialization.XmlArrayItemAttribute("id", IsNullable=false)] int[] delete_one_touch_keyRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "delete_one_touch_key", @namespace, UserToken.token);
            foreach (int param in delete_one_touch_keyRequest) {
                request.addParam(NS_Prefix, @namespace, "id", param);
            }
            return (delete_one_touch_keyResponse)base.Invoke(request, typeof(delete_one_touch_keyResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_one_touch_key_by_idResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public search_one_touch_key_by_idResponse search_one_touch_key_by_id([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] search_one_touch_key_by_idRequest search_one_touch_key_by_idRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "search_one_touch_key_by_id", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "id", search_one_touch_key_by_idRequest.id);
            return (search_one_touch_key_by_idResponse)base.Invoke(request, typeof(search_one_touch_key_by_idResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_one_touch_key_countResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_one_touch_key_countResponse get_one_touch_key_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_one_touch_key_countRequest get_one_touch_key_countRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_one_touch_key_count", @namespace, UserToken.token);
            return (get_one_touch_key_countResponse)base.Invoke(request, typeof(get_one_touch_key_countResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_one_touch_key_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public create_one_touch_key_enumerationResponse create_one_touch_key_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] create_one_touch_key_enumerationRequest create_one_touch_key_enumerationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "create_one_touch_key_enumeration", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "number", create_one_touch_key_enumerationRequest.number);
            return (create_one_touch_key_enumerationResponse)base.Invoke(request, typeof(create_one_touch_key_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_one_touch_key_listResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_one_touch_key_listResponse get_one_touch_key_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_one_touch_key_listRequest get_one_touch_key_listRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_one_touch_key_list", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "enumeration", get_one_touch_key_listRequest.enumeration);
            return (get_one_touch_key_listResponse)base.Invoke(request, typeof(get_one_touch_key_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_one_touch_key_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public destroy_one_touch_key_enumerationResponse destroy_one_touch_key_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] destroy_one_touch_key_enumerationRequest destroy_one_touch_key_enumerationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "destroy_one_touch_key_enumeration", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "enumeration", destroy_one_touch_key_enumerationRequest.enumeration);
            return (destroy_one_touch_key_enumerationResponse)base.Invoke(request, typeof(destroy_one_touch_key_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_individual_address_one_touch_keyResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public add_individual_address_one_touch_keyResponse add_individual_address_one_touch_key([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting"), System.Xml.Serialization.XmlArrayItemAttribute("information", IsNullable=false)] ONE_TOUCH_KEY_ENTRY[] add_individual_address_one_touch_keyRequest, int individual_id) {
            SoapRequest request = new SoapRequest(NS_Prefix, "add_individual_address_one_touch_key", @namespace, UserToken.token);
            foreach (ONE_TOUCH_KEY_ENTRY param in add_individual_address_one_touch_keyRequest) {
                request.addParam(NS_Prefix, @namespace, "information", param);
            }
            request.addParam(NS_Prefix, @namespace, "individual_id", individual_id);
            return (add_individual_address_one_touch_keyResponse)base.Invoke(request, typeof(add_individual_address_one_touch_keyResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_individual_address_one_touch_keyResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public update_individual_address_one_touch_keyResponse update_individual_address_one_touch_key([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting"), System.Xml.Serialization.XmlArrayItemAttribute("information", IsNullable=false)] ONE_TOUCH_KEY_ENTRY[] update_individual_address_one_touch_keyRequest, int individual_id) {
            SoapRequest request = new SoapRequest(NS_Prefix, "update_individual_address_one_touch_key", @namespace, UserToken.token);
            foreach (ONE_TOUCH_KEY_ENTRY param in update_individual_address_one_touch_keyRequest) {
                request.addParam(NS_Prefix, @namespace, "information", param);
            }
            request.addParam(NS_Prefix, @namespace, "individual_id", individual_id);
            return (update_individual_address_one_touch_keyResponse)base.Invoke(request, typeof(update_individual_address_one_touch_keyResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_individual_address_one_touch_keyResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public delete_individual_address_one_touch_keyResponse delete_individual_address_one_touch_key([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting"), System.Xml.Serialization.XmlArrayItemAttribute("id", IsNullable=false)] int[] delete_individual_address_one_touch_keyRequest, int individual_id) {
            SoapRequest request = new SoapRequest(NS_Prefix, "delete_individual_address_one_touch_key", @namespace, UserToken.token);
            foreach (int param in delete_individual_address_one_touch_keyRequest) {
                request.addParam(NS_Prefix, @namespace, "id", param);
            }
            request.addParam(NS_Prefix, @namespace, "individual_id", individual_id);
            return (delete_individual_address_one_touch_keyResponse)base.Invoke(request, typeof(delete_individual_address_one_touch_keyResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_individual_address_one_touch_key_by_idResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public search_individual_address_one_touch_key_by_idResponse search_individual_address_one_touch_key_by_id([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] search_individual_address_one_touch_key_by_idRequest search_individual_address_one_touch_key_by_idRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "search_individual_address_one_touch_key_by_id", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "id", search_individual_address_one_touch_key_by_idRequest.id);
            request.addParam(NS_Prefix, @namespace, "individual_id", search_individual_address_one_touch_key_by_idRequest.individual_id);
            return (search_individual_address_one_touch_key_by_idResponse)base.Invoke(request, typeof(search_individual_address_one_touch_key_by_idResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_individual_address_one_touch_key_countResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_individual_address_one_touch_key_countResponse get_individual_address_one_touch_key_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_individual_address_one_touch_key_countRequest get_individual_address_one_touch_key_countRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_individual_address_one_touch_key_count", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "individual_id", get_individual_address_one_touch_key_countRequest.individual_id);
            return (get_individual_address_one_touch_key_countResponse)base.Invoke(request, typeof(get_individual_address_one_touch_key_countResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_individual_address_one_touch_key_listResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_individual_address_one_touch_key_listResponse get_individual_address_one_touch_key_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_individual_address_one_touch_key_listRequest get_individual_address_one_touch_key_listRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_individual_address_one_touch_key_list", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "enumeration", get_individual_address_one_touch_key_listRequest.enumeration);
            return (get_individual_address_one_touch_key_listResponse)base.Invoke(request, typeof(get_individual_address_one_touch_key_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_individual_address_one_touch_key_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public create_individual_address_one_touch_key_enumerationResponse create_individual_address_one_touch_key_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] create_individual_address_one_touch_key_enumerationRequest create_individual_address_one_touch_key_enumerationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "create_individual_address_one_touch_key_enumeration", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "number", create_individual_address_one_touch_key_enumerationRequest.number);
            request.addParam(NS_Prefix, @namespace, "individual_id", create_individual_address_one_touch_key_enumerationRequest.individual_id);
            return (create_individual_address_one_touch_key_enumerationResponse)base.Invoke(request, typeof(create_individual_address_one_touch_key_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_individual_address_one_touch_key_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public destroy_individual_address_one_touch_key_enumerationResponse destroy_individual_address_one_touch_key_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] destroy_individual_address_one_touch_key_enumerationRequest destroy_individual_address_one_touch_key_enumerationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "destroy_individual_address_one_touch_key_enumeration", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "enumeration", destroy_individual_address_one_touch_key_enumerationRequest.enumeration);
            return (destroy_individual_address_one_touch_key_enumerationResponse)base.Invoke(request, typeof(destroy_individual_address_one_touch_key_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("import_individual_one_touch_key_listResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public import_individual_one_touch_key_listResponse import_individual_one_touch_key_list([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting"), System.Xml.Serialization.XmlArrayItemAttribute("information", IsNullable=false)] INDIVIDUAL_ADDRESS_ONE_TOUCH_KEY_ENTRY[] import_individual_one_touch_key_listRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "import_individual_one_touch_key_list", @namespace, UserToken.token);
            foreach (INDIVIDUAL_ADDRESS_ONE_TOUCH_KEY_ENTRY param in import_individual_one_touch_key_listRequest) {
                request.addParam(NS_Prefix, @namespace, "information", param);
            }
            return (import_individual_one_touch_key_listResponse)base.Invoke(request, typeof(import_individual_one_touch_key_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("export_individual_one_touch_key_listResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public export_individual_one_touch_key_listResponse export_individual_one_touch_key_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] export_individual_one_touch_key_listRequest export_individual_one_touch_key_listRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "export_individual_one_touch_key_list", @namespace, UserToken.token);
            return (export_individual_one_touch_key_listResponse)base.Invoke(request, typeof(export_individual_one_touch_key_listResponse));
        }


        [return: System.Xml.Serialization.XmlElementAttribute("add_panel_programResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public add_panel_programResponse add_panel_program([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] add_panel_programRequest add_panel_programRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "add_panel_program", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "information", add_panel_programRequest.information);
            request.CheckAndSetEncryptionSupport(ChainId, true, false, NS_Prefix, @namespace);
            return (add_panel_programResponse)base.Invoke(request, typeof(add_panel_programResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_panel_programResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public update_panel_programResponse update_panel_program([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] update_panel_programRequest update_panel_programRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "update_panel_program", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "update_panel_program", update_panel_programRequest.information);
            request.CheckAndSetEncryptionSupport(ChainId, true, false, NS_Prefix, @namespace);
            return (update_panel_programResponse)base.Invoke(request, typeof(update_panel_programResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_panel_programResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public delete_panel_programResponse delete_panel_program([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting"), System.Xml.Serialization.XmlArrayItemAttribute("id", IsNullable=false)] int[] delete_panel_programRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "delete_panel_program", @namespace, UserToken.token);
            foreach (int param in delete_panel_programRequest) {
                request.addParam(NS_Prefix, @namespace, "id", param);
            }
            return (delete_panel_programResponse)base.Invoke(request, typeof(delete_panel_programResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_panel_program_by_idResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public search_panel_program_by_idResponse search_panel_program_by_id([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] search_panel_program_by_idRequest search_panel_program_by_idRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "search_panel_program_by_id", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "id", search_panel_program_by_idRequest.id);
            request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
            return (search_panel_program_by_idResponse)base.Invoke(request, typeof(search_panel_program_by_idResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_panel_program_countResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_panel_program_countResponse get_panel_program_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_panel_program_countRequest get_panel_program_countRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_panel_program_count", @namespace, UserToken.token);
            return (get_panel_program_countResponse)base.Invoke(request, typeof(get_panel_program_countResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_panel_program_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public create_panel_program_enumerationResponse create_panel_program_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] create_panel_program_enumerationRequest create_panel_program_enumerationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "create_panel_program_enumeration", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "number", create_panel_program_enumerationRequest.number);
            return (create_panel_program_enumerationResponse)base.Invoke(request, typeof(create_panel_program_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_panel_program_listResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_panel_program_listResponse get_panel_program_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_panel_program_listRequest get_panel_program_listRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_panel_program_list", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "enumeration", get_panel_program_listRequest.enumeration);
            return (get_panel_program_listResponse)base.Invoke(request, typeof(get_panel_program_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_panel_program_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public destroy_panel_program_enumerationResponse destroy_panel_program_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] destroy_panel_program_enumerationRequest destroy_panel_program_enumerationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "destroy_panel_program_enumeration", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "enumeration", destroy_panel_program_enumerationRequest.enumeration);
            return (destroy_panel_program_enumerationResponse)base.Invoke(request, typeof(destroy_panel_program_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_workflow_information_countResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_workflow_information_countResponse get_workflow_information_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_workflow_information_countRequest get_workflow_information_countRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_workflow_information_count", @namespace, UserToken.token);
            return (get_workflow_information_countResponse)base.Invoke(request, typeof(get_workflow_information_countResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_workflow_information_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public create_workflow_information_enumerationResponse create_workflow_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] create_workflow_information_enumerationRequest create_workflow_information_enumerationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "create_workflow_information_enumeration", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "number", create_workflow_information_enumerationRequest.number);
            return (create_workflow_information_enumerationResponse)base.Invoke(request, typeof(create_workflow_information_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_workflow_information_listResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_workflow_information_listResponse get_workflow_information_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_workflow_information_listRequest get_workflow_information_listRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_workflow_information_list", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "enumeration", get_workflow_information_listRequest.enumeration);
            return (get_workflow_information_listResponse)base.Invoke(request, typeof(get_workflow_information_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_workflow_information_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public destroy_workflow_information_enumerationResponse destroy_workflow_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] destroy_workflow_information_enumerationRequest destroy_workflow_information_enumerationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "destroy_workflow_information_enumeration", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "enumeration", destroy_workflow_information_enumerationRequest.enumeration);
            return (destroy_workflow_information_enumerationResponse)base.Invoke(request, typeof(destroy_workflow_information_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_detail_workflow_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_detail_workflow_informationResponse get_detail_workflow_information([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting"), System.Xml.Serialization.XmlArrayItemAttribute("identification_information", IsNullable=false)] WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY[] get_detail_workflow_informationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_detail_workflow_information", @namespace, UserToken.token);
            foreach (WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY param in get_detail_workflow_informationRequest)
            {
                request.addParam(NS_Prefix, @namespace, "id", param.id);
                request.addParam(NS_Prefix, @namespace, "password", param.password);
            }
            request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
            return (get_detail_workflow_informationResponse)base.Invoke(request, typeof(get_detail_workflow_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_workflow_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public add_workflow_informationResponse add_workflow_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] add_workflow_informationRequest add_workflow_informationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "add_workflow_information", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "workflow_information", add_workflow_informationRequest.workflow_information);
            request.CheckAndSetEncryptionSupport(ChainId, true, false, NS_Prefix, @namespace);
            return (add_workflow_informationResponse)base.Invoke(request, typeof(add_workflow_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_workflow_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public update_workflow_informationResponse update_workflow_information([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting"), System.Xml.Serialization.XmlArrayItemAttribute("workflow_information", IsNullable=false)] WORKFLOW_UPDATE_INFORMATION_ENTRY[] update_workflow_informationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "update_workflow_information", @namespace, UserToken.token);
            foreach (WORKFLOW_UPDATE_INFORMATION_ENTRY param in update_workflow_informationRequest)
            {
                request.addParam(NS_Prefix, @namespace, "identification", param.identification);
                request.addParam(NS_Prefix, @namespace, "information", param.information);
            }
            request.CheckAndSetEncryptionSupport(ChainId, true, false, NS_Prefix, @namespace);
            return (update_workflow_informationResponse)base.Invoke(request, typeof(update_workflow_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_workflow_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public delete_workflow_informationResponse delete_workflow_information([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting"), System.Xml.Serialization.XmlArrayItemAttribute("identification_information", IsNullable=false)] WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY[] delete_workflow_informationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "delete_workflow_information", @namespace, UserToken.token);
            foreach (WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY param in delete_workflow_informationRequest)
            {
                request.addParam(NS_Prefix, @namespace, "id", param.id);
                request.addParam(NS_Prefix, @namespace, "password", param.password);
            }
            request.CheckAndSetEncryptionSupport(ChainId, true, false, NS_Prefix, @namespace);
            return (delete_workflow_informationResponse)base.Invoke(request, typeof(delete_workflow_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_all_workflow_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public delete_all_workflow_informationResponse delete_all_workflow_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] delete_all_workflow_informationRequest delete_all_workflow_informationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "delete_all_workflow_information", @namespace, UserToken.token);
            return (delete_all_workflow_informationResponse)base.Invoke(request, typeof(delete_all_workflow_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_workflow_information_by_nameResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public search_workflow_information_by_nameResponse search_workflow_information_by_name([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] search_workflow_information_by_nameRequest search_workflow_information_by_nameRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "search_workflow_information_by_name", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "workflow_name", search_workflow_information_by_nameRequest.workflow_name);
            request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
            return (search_workflow_information_by_nameResponse)base.Invoke(request, typeof(search_workflow_information_by_nameResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_workflow_information_by_idResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public search_workflow_information_by_idResponse search_workflow_information_by_id([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] search_workflow_information_by_idRequest search_workflow_information_by_idRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "search_workflow_information_by_id", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "workflow_id", search_workflow_information_by_idRequest.workflow_id);
            request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
            return (search_workflow_information_by_idResponse)base.Invoke(request, typeof(search_workflow_information_by_idResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_job_default_configurationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_job_default_configurationResponse get_job_default_configuration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_job_default_configurationRequest get_job_default_configurationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_job_default_configuration", @namespace, UserToken.token);
            return (get_job_default_configurationResponse)base.Invoke(request, typeof(get_job_default_configurationResponse));
        }


        [return: System.Xml.Serialization.XmlElementAttribute("set_panel_quick_setup_registrationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public set_panel_quick_setup_registrationResponse set_panel_quick_setup_registration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] set_panel_quick_setup_registrationRequest set_panel_quick_setup_registrationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "set_panel_quick_setup_registration", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "type", set_panel_quick_setup_registrationRequest.type);
            request.addParam(NS_Prefix, @namespace, "information", set_panel_quick_setup_registrationRequest.information);
            return (set_panel_quick_setup_registrationResponse)base.Invoke(request, typeof(set_panel_quick_setup_registrationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_panel_quick_setup_registrationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_panel_quick_setup_registrationResponse get_panel_quick_setup_registration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_panel_quick_setup_registrationRequest get_panel_quick_setup_registrationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_panel_quick_setup_registration", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "type", get_panel_quick_setup_registrationRequest.type);
            return (get_panel_quick_setup_registrationResponse)base.Invoke(request, typeof(get_panel_quick_setup_registrationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("set_panel_shortcut_settingResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public set_panel_shortcut_settingResponse set_panel_shortcut_setting([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] set_panel_shortcut_settingRequest set_panel_shortcut_settingRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "set_panel_shortcut_setting", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "type", set_panel_shortcut_settingRequest.type);
            request.addParam(NS_Prefix, @namespace, "machine_code", set_panel_shortcut_settingRequest.machine_code);
            request.addParam(NS_Prefix, @namespace, "information", set_panel_shortcut_settingRequest.information);
            
            return (set_panel_shortcut_settingResponse)base.Invoke(request, typeof(set_panel_shortcut_settingResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_panel_shortcut_settingResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_panel_shortcut_settingResponse get_panel_shortcut_setting([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_panel_shortcut_settingRequest get_panel_shortcut_settingRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_panel_shortcut_setting", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "type", get_panel_shortcut_settingRequest.type);
            return (get_panel_shortcut_settingResponse)base.Invoke(request, typeof(get_panel_shortcut_settingResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_digital_noteResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public add_digital_noteResponse add_digital_note([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting"), System.Xml.Serialization.XmlArrayItemAttribute("information", IsNullable=false)] DIGITAL_NOTE_INFORMATION_ENTRY[] add_digital_noteRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "add_digital_note", @namespace, UserToken.token);
            foreach (DIGITAL_NOTE_INFORMATION_ENTRY param in add_digital_noteRequest) {
                request.addParam(NS_Prefix, @namespace, "information", param);
            }
            return (add_digital_noteResponse)base.Invoke(request, typeof(add_digital_noteResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_digital_noteResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public update_digital_noteResponse update_digital_note([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting"), System.Xml.Serialization.XmlArrayItemAttribute("information", IsNullable=false)] DIGITAL_NOTE_INFORMATION_ENTRY[] update_digital_noteRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "update_digital_note", @namespace, UserToken.token);
            foreach (DIGITAL_NOTE_INFORMATION_ENTRY param in update_digital_noteRequest) {
                request.addParam(NS_Prefix, @namespace, "information", param);
            }
            return (update_digital_noteResponse)base.Invoke(request, typeof(update_digital_noteResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_digital_noteResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public delete_digital_noteResponse delete_digital_note([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting"), System.Xml.Serialization.XmlArrayItemAttribute("id", IsNullable=false)] int[] delete_digital_noteRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "delete_digital_note", @namespace, UserToken.token);
            foreach (int param in delete_digital_noteRequest) {
                request.addParam(NS_Prefix, @namespace, "id", param);
            }
            return (delete_digital_noteResponse)base.Invoke(request, typeof(delete_digital_noteResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_digital_note_by_idResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public search_digital_note_by_idResponse search_digital_note_by_id([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] search_digital_note_by_idRequest search_digital_note_by_idRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "search_digital_note_by_id", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "id", search_digital_note_by_idRequest.id);
            return (search_digital_note_by_idResponse)base.Invoke(request, typeof(search_digital_note_by_idResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("change_priority_digital_noteResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public change_priority_digital_noteResponse change_priority_digital_note([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] change_priority_digital_noteRequest change_priority_digital_noteRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "change_priority_digital_note", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "id", change_priority_digital_noteRequest.id);
            request.addParam(NS_Prefix, @namespace, "mode", change_priority_digital_noteRequest.mode);
            return (change_priority_digital_noteResponse)base.Invoke(request, typeof(change_priority_digital_noteResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_digital_note_countResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_digital_note_countResponse get_digital_note_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_digital_note_countRequest get_digital_note_countRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_digital_note_count", @namespace, UserToken.token);
            return (get_digital_note_countResponse)base.Invoke(request, typeof(get_digital_note_countResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_digital_note_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public create_digital_note_enumerationResponse create_digital_note_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] create_digital_note_enumerationRequest create_digital_note_enumerationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "create_digital_note_enumeration", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "number", create_digital_note_enumerationRequest.number);
            return (create_digital_note_enumerationResponse)base.Invoke(request, typeof(create_digital_note_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_digital_note_listResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_digital_note_listResponse get_digital_note_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_digital_note_listRequest get_digital_note_listRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_digital_note_list", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "enumeration", get_digital_note_listRequest.enumeration);
            return (get_digital_note_listResponse)base.Invoke(request, typeof(get_digital_note_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_digital_note_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public destroy_digital_note_enumerationResponse destroy_digital_note_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] destroy_digital_note_enumerationRequest destroy_digital_note_enumerationRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "destroy_digital_note_enumeration", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "enumeration", destroy_digital_note_enumerationRequest.enumeration);
            return (destroy_digital_note_enumerationResponse)base.Invoke(request, typeof(destroy_digital_note_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_panel_home_menu_item_capabilityResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_panel_home_menu_item_capabilityResponse get_panel_home_menu_item_capability([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_panel_home_menu_item_capabilityRequest get_panel_home_menu_item_capabilityRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_panel_home_menu_item_capability", @namespace, UserToken.token);
            return (get_panel_home_menu_item_capabilityResponse)base.Invoke(request, typeof(get_panel_home_menu_item_capabilityResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("set_panel_home_menu_itemResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public set_panel_home_menu_itemResponse set_panel_home_menu_item([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] set_panel_home_menu_itemRequest set_panel_home_menu_itemRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "set_panel_home_menu_item", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "information", set_panel_home_menu_itemRequest.information);
            return (set_panel_home_menu_itemResponse)base.Invoke(request, typeof(set_panel_home_menu_itemResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_panel_home_menu_itemResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_panel_home_menu_itemResponse get_panel_home_menu_item([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_panel_home_menu_itemRequest get_panel_home_menu_itemRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_panel_home_menu_item", @namespace, UserToken.token);
            return (get_panel_home_menu_itemResponse)base.Invoke(request, typeof(get_panel_home_menu_itemResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_panel_home_menu_setting_capabilityResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_panel_home_menu_setting_capabilityResponse get_panel_home_menu_setting_capability([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_panel_home_menu_setting_capabilityRequest get_panel_home_menu_setting_capabilityRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_panel_home_menu_setting_capability", @namespace, UserToken.token);
            return (get_panel_home_menu_setting_capabilityResponse)base.Invoke(request, typeof(get_panel_home_menu_setting_capabilityResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("set_panel_home_menu_settingResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public set_panel_home_menu_settingResponse set_panel_home_menu_setting([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] set_panel_home_menu_settingRequest set_panel_home_menu_settingRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "set_panel_home_menu_setting", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "information", set_panel_home_menu_settingRequest.information);
            return (set_panel_home_menu_settingResponse)base.Invoke(request, typeof(set_panel_home_menu_settingResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_panel_home_menu_settingResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_panel_home_menu_settingResponse get_panel_home_menu_setting([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_panel_home_menu_settingRequest get_panel_home_menu_settingRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_panel_home_menu_setting", @namespace, UserToken.token);
            return (get_panel_home_menu_settingResponse)base.Invoke(request, typeof(get_panel_home_menu_settingResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_panel_function_key_assign_item_capabilityResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_panel_function_key_assign_item_capabilityResponse get_panel_function_key_assign_item_capability([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_panel_function_key_assign_item_capabilityRequest get_panel_function_key_assign_item_capabilityRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_panel_function_key_assign_item_capability", @namespace, UserToken.token);
            return (get_panel_function_key_assign_item_capabilityResponse)base.Invoke(request, typeof(get_panel_function_key_assign_item_capabilityResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("set_panel_function_key_assign_itemResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public set_panel_function_key_assign_itemResponse set_panel_function_key_assign_item([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] set_panel_function_key_assign_itemRequest set_panel_function_key_assign_itemRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "set_panel_function_key_assign_item", @namespace, UserToken.token);
            request.addParam(NS_Prefix, @namespace, "information", set_panel_function_key_assign_itemRequest.information);
            return (set_panel_function_key_assign_itemResponse)base.Invoke(request, typeof(set_panel_function_key_assign_itemResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_panel_function_key_assign_itemResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_panel_function_key_assign_itemResponse get_panel_function_key_assign_item([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_panel_function_key_assign_itemRequest get_panel_function_key_assign_itemRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_panel_function_key_assign_item", @namespace, UserToken.token);
            return (get_panel_function_key_assign_itemResponse)base.Invoke(request, typeof(get_panel_function_key_assign_itemResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("execute_backup_dataResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public execute_backup_dataResponse execute_backup_data([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] execute_backup_dataRequest execute_backup_dataRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "execute_backup_data", @namespace, UserToken.token);
            return (execute_backup_dataResponse)base.Invoke(request, typeof(execute_backup_dataResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("cancel_backup_dataResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public cancel_backup_dataResponse cancel_backup_data([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] cancel_backup_dataRequest cancel_backup_dataRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "cancel_backup_data", @namespace, UserToken.token);
            return (cancel_backup_dataResponse)base.Invoke(request, typeof(cancel_backup_dataResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_restore_targetResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public get_restore_targetResponse get_restore_target([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] get_restore_targetRequest get_restore_targetRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "get_restore_target", @namespace, UserToken.token);
            return (get_restore_targetResponse)base.Invoke(request, typeof(get_restore_targetResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("execute_restore_dataResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
        public execute_restore_dataResponse execute_restore_data([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")] execute_restore_dataRequest execute_restore_dataRequest) {
            SoapRequest request = new SoapRequest(NS_Prefix, "execute_restore_data", @namespace, UserToken.token);
            return (execute_restore_dataResponse)base.Invoke(request, typeof(execute_restore_dataResponse));
        }
    }
}
