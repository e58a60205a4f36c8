namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DeviceControlService : SoapClientService, IDeviceControlService {

        private const string Prefix = "ns1";

        public const string @namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control";

        public USERTOKEN_ENTRY UserToken { get { return userToken; } set { userToken = value; } }

        private USERTOKEN_ENTRY userToken = new USERTOKEN_ENTRY() ;

        public DeviceControlService() : base("http://127.0.0.1:9090/ws/km-wsdl/information/device_control") {}

        [return: System.Xml.Serialization.XmlElementAttribute("get_service_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] get_service_informationRequest get_service_informationRequest) {
            SoapRequest s0_c = new SoapRequest(Prefix, "get_service_information",  @namespace, UserToken.token);
            return (get_service_informationResponse)Invoke(s0_c, typeof(get_service_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("restart_deviceResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public restart_deviceResponse restart_device([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] restart_deviceRequest restart_deviceRequest) {
            SoapRequest s1_c = new SoapRequest(Prefix, "restart_device",  @namespace, UserToken.token);
            return (restart_deviceResponse)Invoke(s1_c, typeof(restart_deviceResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("restart_networkResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public restart_networkResponse restart_network([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] restart_networkRequest restart_networkRequest) {
            SoapRequest s2_c = new SoapRequest(Prefix, "restart_network",  @namespace, UserToken.token);
            return (restart_networkResponse)Invoke(s2_c, typeof(restart_networkResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("reset_factory_defaultResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public reset_factory_defaultResponse reset_factory_default([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] reset_factory_defaultRequest reset_factory_defaultRequest) {
            SoapRequest s3_c = new SoapRequest(Prefix, "reset_factory_default",  @namespace, UserToken.token);
            return (reset_factory_defaultResponse)Invoke(s3_c, typeof(reset_factory_defaultResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_option_kit_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public get_option_kit_informationResponse get_option_kit_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] get_option_kit_informationRequest get_option_kit_informationRequest) {
            SoapRequest s4_c = new SoapRequest(Prefix, "get_option_kit_information",  @namespace, UserToken.token);
            s4_c.addParam(Prefix, @namespace, "type", get_option_kit_informationRequest.type);
            return (get_option_kit_informationResponse)Invoke(s4_c, typeof(get_option_kit_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("activate_option_kitResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public activate_option_kitResponse activate_option_kit([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] activate_option_kitRequest activate_option_kitRequest) {
            SoapRequest s5_c = new SoapRequest(Prefix, "activate_option_kit",  @namespace, UserToken.token);
            s5_c.addParam(Prefix, @namespace, "activate_information", activate_option_kitRequest.activate_information);
            s5_c.addParam(Prefix, @namespace, "type", activate_option_kitRequest.type);
            return (activate_option_kitResponse)Invoke(s5_c, typeof(activate_option_kitResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("register_to_google_cloud_printResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public register_to_google_cloud_printResponse register_to_google_cloud_print([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] register_to_google_cloud_printRequest register_to_google_cloud_printRequest) {
            SoapRequest s6_c = new SoapRequest(Prefix, "register_to_google_cloud_print",  @namespace, UserToken.token);
            return (register_to_google_cloud_printResponse)Invoke(s6_c, typeof(register_to_google_cloud_printResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("unregister_from_google_cloud_printResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public unregister_from_google_cloud_printResponse unregister_from_google_cloud_print([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] unregister_from_google_cloud_printRequest unregister_from_google_cloud_printRequest) {
            SoapRequest s7_c = new SoapRequest(Prefix, "unregister_from_google_cloud_print",  @namespace, UserToken.token);
            return (unregister_from_google_cloud_printResponse)Invoke(s7_c, typeof(unregister_from_google_cloud_printResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("check_google_cloud_print_registration_statusResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public check_google_cloud_print_registration_statusResponse check_google_cloud_print_registration_status([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] check_google_cloud_print_registration_statusRequest check_google_cloud_print_registration_statusRequest) {
            SoapRequest s8_c = new SoapRequest(Prefix, "check_google_cloud_print_registration_status",  @namespace, UserToken.token);
            s8_c.addParam(Prefix, @namespace, "id", check_google_cloud_print_registration_statusRequest.id);
            return (check_google_cloud_print_registration_statusResponse)Invoke(s8_c, typeof(check_google_cloud_print_registration_statusResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_wifi_persistent_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public delete_wifi_persistent_informationResponse delete_wifi_persistent_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] delete_wifi_persistent_informationRequest delete_wifi_persistent_informationRequest) {
            SoapRequest s9_c = new SoapRequest(Prefix, "delete_wifi_persistent_information",  @namespace, userToken.token);
            return (delete_wifi_persistent_informationResponse)Invoke(s9_c, typeof(delete_wifi_persistent_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("shutdown_deviceResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public shutdown_deviceResponse shutdown_device([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] shutdown_deviceRequest shutdown_deviceRequest) {
            SoapRequest s10_c = new SoapRequest(Prefix, "shutdown_device",  @namespace, UserToken.token);
            return (shutdown_deviceResponse)Invoke(s10_c, typeof(shutdown_deviceResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_security_setting_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public get_security_setting_informationResponse get_security_setting_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] get_security_setting_informationRequest get_security_setting_informationRequest) {
            SoapRequest s11_c = new SoapRequest(Prefix, "get_security_setting_information",  @namespace, UserToken.token);
            return (get_security_setting_informationResponse)Invoke(s11_c, typeof(get_security_setting_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("set_security_setting_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public set_security_setting_informationResponse set_security_setting_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] set_security_setting_informationRequest set_security_setting_informationRequest) {
            SoapRequest s12_c = new SoapRequest(Prefix, "set_security_setting_information",  @namespace, UserToken.token);
            s12_c.addParam(Prefix, @namespace, "security_level", set_security_setting_informationRequest.security_level);
            return (set_security_setting_informationResponse)Invoke(s12_c, typeof(set_security_setting_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_export_fileResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public get_export_fileResponse get_export_file([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] get_export_fileRequest get_export_fileRequest) {
            SoapRequest s13_c = new SoapRequest(Prefix, "get_export_file",  @namespace, UserToken.token);
            s13_c.addParam(Prefix, @namespace, "category", get_export_fileRequest.category);
            return (get_export_fileResponse)Invoke(s13_c, typeof(get_export_fileResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("send_export_fileResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public send_export_fileResponse send_export_file([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] send_export_fileRequest send_export_fileRequest) {
            SoapRequest s14_c = new SoapRequest(Prefix, "send_export_file",  @namespace, UserToken.token);
            s14_c.addParam(Prefix, @namespace, "category", send_export_fileRequest.category);
            s14_c.addParamForImportRequest(Prefix, @namespace, "binary_data", send_export_fileRequest.binary_data);
            return (send_export_fileResponse)Invoke(s14_c, typeof(send_export_fileResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_cloud_access_account_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public add_cloud_access_account_informationResponse add_cloud_access_account_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cloud_access_account_information", IsNullable=false)] CLOUD_ACCESS_ACCOUNT_ENTRY[] add_cloud_access_account_informationRequest) {
            SoapRequest s15_c = new SoapRequest(Prefix, "add_cloud_access_account_information",  @namespace, UserToken.token);
            s15_c.CheckAndSetEncryptionSupport(1, true, false, Prefix, @namespace);
            foreach(CLOUD_ACCESS_ACCOUNT_ENTRY cloud_access_account_informationRequestItem in add_cloud_access_account_informationRequest) {
                s15_c.addParam(Prefix, @namespace, "cloud_access_account_information", cloud_access_account_informationRequestItem);
            }
            return (add_cloud_access_account_informationResponse)Invoke(s15_c, typeof(add_cloud_access_account_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_cloud_access_account_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public update_cloud_access_account_informationResponse update_cloud_access_account_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cloud_access_account_information", IsNullable=false)] CLOUD_ACCESS_ACCOUNT_ENTRY[] update_cloud_access_account_informationRequest) {
            SoapRequest s16_c = new SoapRequest(Prefix, "update_cloud_access_account_information",  @namespace, UserToken.token);
            s16_c.CheckAndSetEncryptionSupport(1, true, false, Prefix, @namespace);
            foreach(CLOUD_ACCESS_ACCOUNT_ENTRY cloud_access_account_informationRequestItem in update_cloud_access_account_informationRequest) {
                s16_c.addParam(Prefix, @namespace, "cloud_access_account_information", cloud_access_account_informationRequestItem);
            }
            return (update_cloud_access_account_informationResponse)Invoke(s16_c, typeof(update_cloud_access_account_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_cloud_access_account_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public delete_cloud_access_account_informationResponse delete_cloud_access_account_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cloud_agent_id", IsNullable=false)] int[] delete_cloud_access_account_informationRequest) {
            SoapRequest s17_c = new SoapRequest(Prefix, "delete_cloud_access_account_information",  @namespace, UserToken.token);
            foreach(int cloud_agent_idItem in delete_cloud_access_account_informationRequest) {
                s17_c.addParam(Prefix, @namespace, "cloud_agent_id", cloud_agent_idItem);
            }
            return (delete_cloud_access_account_informationResponse)Invoke(s17_c, typeof(delete_cloud_access_account_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_cloud_access_account_information_by_idResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public search_cloud_access_account_information_by_idResponse search_cloud_access_account_information_by_id([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] search_cloud_access_account_information_by_idRequest search_cloud_access_account_information_by_idRequest) {
            SoapRequest s18_c = new SoapRequest(Prefix, "search_cloud_access_account_information_by_id",  @namespace, UserToken.token);
            s18_c.addParam(Prefix, @namespace, "cloud_agent_id", search_cloud_access_account_information_by_idRequest.cloud_agent_id);
            return (search_cloud_access_account_information_by_idResponse)Invoke(s18_c, typeof(search_cloud_access_account_information_by_idResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_cloud_access_account_information_by_nameResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public search_cloud_access_account_information_by_nameResponse search_cloud_access_account_information_by_name([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] search_cloud_access_account_information_by_nameRequest search_cloud_access_account_information_by_nameRequest) {
            SoapRequest s19_c = new SoapRequest(Prefix, "search_cloud_access_account_information_by_name",  @namespace, UserToken.token);
            s19_c.addParam(Prefix, @namespace, "name", search_cloud_access_account_information_by_nameRequest.name);
            return (search_cloud_access_account_information_by_nameResponse)Invoke(s19_c, typeof(search_cloud_access_account_information_by_nameResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_cloud_access_account_information_countResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public get_cloud_access_account_information_countResponse get_cloud_access_account_information_count([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] get_cloud_access_account_information_countRequest get_cloud_access_account_information_countRequest) {
            SoapRequest s20_c = new SoapRequest(Prefix, "get_cloud_access_account_information_count",  @namespace, UserToken.token);
            return (get_cloud_access_account_information_countResponse)Invoke(s20_c, typeof(get_cloud_access_account_information_countResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_cloud_access_account_information_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public create_cloud_access_account_information_enumerationResponse create_cloud_access_account_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] create_cloud_access_account_information_enumerationRequest create_cloud_access_account_information_enumerationRequest) {
            SoapRequest s21_c = new SoapRequest(Prefix, "create_cloud_access_account_information_enumeration",  @namespace, UserToken.token);
            s21_c.addParam(Prefix, @namespace, "number", create_cloud_access_account_information_enumerationRequest.number);
            return (create_cloud_access_account_information_enumerationResponse)Invoke(s21_c, typeof(create_cloud_access_account_information_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_cloud_access_account_information_listResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public get_cloud_access_account_information_listResponse get_cloud_access_account_information_list([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] get_cloud_access_account_information_listRequest get_cloud_access_account_information_listRequest) {
            SoapRequest s22_c = new SoapRequest(Prefix, "get_cloud_access_account_information_list",  @namespace, UserToken.token);
            s22_c.addParam(Prefix, @namespace, "enumeration", get_cloud_access_account_information_listRequest.enumeration);
            s22_c.CheckAndSetEncryptionSupport(1, false, true, Prefix, @namespace);
            return (get_cloud_access_account_information_listResponse)Invoke(s22_c, typeof(get_cloud_access_account_information_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_cloud_access_account_information_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public destroy_cloud_access_account_information_enumerationResponse destroy_cloud_access_account_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] destroy_cloud_access_account_information_enumerationRequest destroy_cloud_access_account_information_enumerationRequest) {
            SoapRequest s23_c = new SoapRequest(Prefix, "destroy_cloud_access_account_information_enumeration",  @namespace, UserToken.token);
            s23_c.addParam(Prefix, @namespace, "enumeration", destroy_cloud_access_account_information_enumerationRequest.enumeration);
            return (destroy_cloud_access_account_information_enumerationResponse)Invoke(s23_c, typeof(destroy_cloud_access_account_information_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_all_cloud_access_account_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public delete_all_cloud_access_account_informationResponse delete_all_cloud_access_account_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] delete_all_cloud_access_account_informationRequest delete_all_cloud_access_account_informationRequest) {
            SoapRequest s24_c = new SoapRequest(Prefix, "delete_all_cloud_access_account_information",  @namespace, UserToken.token);
            return (delete_all_cloud_access_account_informationResponse)Invoke(s24_c, typeof(delete_all_cloud_access_account_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("import_media_profile_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public import_media_profile_informationResponse import_media_profile_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        [System.Xml.Serialization.XmlArrayItemAttribute("user_profile_information", IsNullable=false)] MEDIA_PROFILE_ENTRY[] import_media_profile_informationRequest) {
            SoapRequest s25_c = new SoapRequest(Prefix, "import_media_profile_information",  @namespace, UserToken.token);
            foreach(MEDIA_PROFILE_ENTRY user_profile_informationRequestItem in import_media_profile_informationRequest) {
                s25_c.addParam(Prefix, @namespace, "user_profile_information", user_profile_informationRequestItem);
            }
            return (import_media_profile_informationResponse)Invoke(s25_c, typeof(import_media_profile_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("export_media_profile_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public export_media_profile_informationResponse export_media_profile_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] export_media_profile_informationRequest export_media_profile_informationRequest) {
            SoapRequest s26_c = new SoapRequest(Prefix, "export_media_profile_information",  @namespace, UserToken.token);
            return (export_media_profile_informationResponse)Invoke(s26_c, typeof(export_media_profile_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_media_profile_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public create_media_profile_enumerationResponse create_media_profile_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] create_media_profile_enumerationRequest create_media_profile_enumerationRequest) {
            SoapRequest s27_c = new SoapRequest(Prefix, "create_media_profile_enumeration",  @namespace, UserToken.token);
            s27_c.addParam(Prefix, @namespace, "number", create_media_profile_enumerationRequest.number);
            s27_c.addParam(Prefix, @namespace, "filter_key", create_media_profile_enumerationRequest.filter_key);
            s27_c.addParam(Prefix, @namespace, "sort_key", create_media_profile_enumerationRequest.sort_key);
            return (create_media_profile_enumerationResponse)Invoke(s27_c, typeof(create_media_profile_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_media_profile_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public get_media_profile_informationResponse get_media_profile_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] get_media_profile_informationRequest get_media_profile_informationRequest) {
            SoapRequest s28_c = new SoapRequest(Prefix, "get_media_profile_information",  @namespace, UserToken.token);
            s28_c.addParam(Prefix, @namespace, "enumeration", get_media_profile_informationRequest.enumeration);
            return (get_media_profile_informationResponse)Invoke(s28_c, typeof(get_media_profile_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_media_profile_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public destroy_media_profile_enumerationResponse destroy_media_profile_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] destroy_media_profile_enumerationRequest destroy_media_profile_enumerationRequest) {
            SoapRequest s29_c = new SoapRequest(Prefix, "destroy_media_profile_enumeration", @namespace, UserToken.token);
            s29_c.addParam(Prefix, @namespace, "enumeration", destroy_media_profile_enumerationRequest.enumeration);
            return (destroy_media_profile_enumerationResponse)Invoke(s29_c, typeof(destroy_media_profile_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_media_profile_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public add_media_profile_informationResponse add_media_profile_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        [System.Xml.Serialization.XmlArrayItemAttribute("profile_information", IsNullable=false)] MEDIA_PROFILE_ENTRY[] add_media_profile_informationRequest) {
            SoapRequest s30_c = new SoapRequest(Prefix, "add_media_profile_information",  @namespace, UserToken.token);
            foreach(MEDIA_PROFILE_ENTRY profile_informationRequestItem in add_media_profile_informationRequest) {
                s30_c.addParam(Prefix, @namespace, "profile_information", profile_informationRequestItem);
            }
            return (add_media_profile_informationResponse)Invoke(s30_c, typeof(add_media_profile_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("import_size_profile_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public import_size_profile_informationResponse import_size_profile_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        [System.Xml.Serialization.XmlArrayItemAttribute("user_profile_information", IsNullable=false)] SIZE_PROFILE_ENTRY[] import_size_profile_informationRequest) {
            SoapRequest s31_c = new SoapRequest(Prefix, "import_size_profile_information",  @namespace, UserToken.token);
            foreach(SIZE_PROFILE_ENTRY user_profile_informationRequestItem in import_size_profile_informationRequest) {
                s31_c.addParam(Prefix, @namespace, "user_profile_information", user_profile_informationRequestItem);
            }
            return (import_size_profile_informationResponse)Invoke(s31_c, typeof(import_size_profile_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("export_size_profile_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public export_size_profile_informationResponse export_size_profile_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] export_size_profile_informationRequest export_size_profile_informationRequest) {
            SoapRequest s32_c = new SoapRequest(Prefix, "export_size_profile_information",  @namespace, UserToken.token);
            return (export_size_profile_informationResponse)Invoke(s32_c, typeof(export_size_profile_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_size_profile_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public create_size_profile_enumerationResponse create_size_profile_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] create_size_profile_enumerationRequest create_size_profile_enumerationRequest) {
            SoapRequest s33_c = new SoapRequest(Prefix, "create_size_profile_enumeration",  @namespace, UserToken.token);
            s33_c.addParam(Prefix, @namespace, "number", create_size_profile_enumerationRequest.number);
            s33_c.addParam(Prefix, @namespace, "sort_key", create_size_profile_enumerationRequest.sort_key);
            return (create_size_profile_enumerationResponse)Invoke(s33_c, typeof(create_size_profile_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_size_profile_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public get_size_profile_informationResponse get_size_profile_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] get_size_profile_informationRequest get_size_profile_informationRequest) {
            SoapRequest s34_c = new SoapRequest(Prefix, "get_size_profile_information",  @namespace, UserToken.token);
            s34_c.addParam(Prefix, @namespace, "enumeration", get_size_profile_informationRequest.enumeration);
            return (get_size_profile_informationResponse)Invoke(s34_c, typeof(get_size_profile_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_size_profile_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public destroy_size_profile_enumerationResponse destroy_size_profile_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")] destroy_size_profile_enumerationRequest destroy_size_profile_enumerationRequest) {
            SoapRequest s35_c = new SoapRequest(Prefix, "destroy_size_profile_enumeration",  @namespace, UserToken.token);
            s35_c.addParam(Prefix, @namespace, "enumeration", destroy_size_profile_enumerationRequest.enumeration);
            return (destroy_size_profile_enumerationResponse)Invoke(s35_c, typeof(destroy_size_profile_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_size_profile_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        public add_size_profile_informationResponse add_size_profile_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        [System.Xml.Serialization.XmlArrayItemAttribute("profile_information", IsNullable=false)] SIZE_PROFILE_ENTRY[] add_size_profile_informationRequest) {
            SoapRequest s36_c = new SoapRequest(Prefix, "add_size_profile_information",  @namespace, UserToken.token);
            foreach(SIZE_PROFILE_ENTRY profile_informationRequestItem in add_size_profile_informationRequest) {
                s36_c.addParam(Prefix, @namespace, "profile_information", profile_informationRequestItem);
            }
            return (add_size_profile_informationResponse)Invoke(s36_c, typeof(add_size_profile_informationResponse));
        }
    }
}
