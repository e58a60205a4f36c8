namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UserListService : SoapClientService, IUserListService
    {
        public const string @namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list";
        private const string NamespacePrefix = @"ns1";

        private USERTOKEN_ENTRY userToken;

        public USERTOKEN_ENTRY UserToken { get => userToken; set => userToken = value; }

        public UserListService() :
                base(@"http://127.0.0.1:9090/ws/km-wsdl/setting/user_list")
        {
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_service_informationResponse", Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
        public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElementAttribute(Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")] get_service_informationRequest get_service_informationRequest)
        {
            var request = new SoapRequest(@"ns1", "get_service_information", @namespace, this.UserToken.token);
            return (get_service_informationResponse)Invoke(request, typeof(get_service_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_user_informationResponse", Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
        public add_user_informationResponse add_user_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("user_information", IsNullable = false)] USER_INFORMATION_ENTRY[] add_user_informationRequest)
        {
            var request = new SoapRequest(@"ns1", "add_user_information", @namespace, this.UserToken.token);
            foreach (var item in add_user_informationRequest)
            {
                request.addParam(@"ns1", @namespace, "user_information", item);
            }
            return (add_user_informationResponse)Invoke(request, typeof(add_user_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_user_informationResponse", Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
        public update_user_informationResponse update_user_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("user_information", IsNullable = false)] USER_INFORMATION_ENTRY[] update_user_informationRequest)
        {
            var request = new SoapRequest(@"ns1", "update_user_information", @namespace, this.UserToken.token);
            foreach (var item in update_user_informationRequest)
            {
                request.addParam(@"ns1", @namespace, "user_information", item);
            }
            return (update_user_informationResponse)Invoke(request, typeof(update_user_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_user_informationResponse", Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
        public delete_user_informationResponse delete_user_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("id", IsNullable = false)] int[] delete_user_informationRequest)
        {
            var request = new SoapRequest(@"ns1", "delete_user_information", @namespace, this.UserToken.token);
            foreach (var item in delete_user_informationRequest)
            {
                request.addParam(@"ns1", @namespace, "id", item);
            }
            return (delete_user_informationResponse)Invoke(request, typeof(delete_user_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_user_information_by_login_user_nameResponse", Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
        public search_user_information_by_login_user_nameResponse search_user_information_by_login_user_name([System.Xml.Serialization.XmlElementAttribute(Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")] search_user_information_by_login_user_nameRequest search_user_information_by_login_user_nameRequest)
        {
            var request = new SoapRequest(@"ns1", "search_user_information_by_login_user_name", @namespace, this.UserToken.token);
            request.addParam(@"ns1", @namespace, "login_user_name", search_user_information_by_login_user_nameRequest.login_user_name);
            request.addParam(@"ns1", @namespace, "auth_type", search_user_information_by_login_user_nameRequest.auth_type);
            request.addParam(@"ns1", @namespace, "domain_name", search_user_information_by_login_user_nameRequest.domain_name);
            return (search_user_information_by_login_user_nameResponse)Invoke(request, typeof(search_user_information_by_login_user_nameResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_user_information_by_user_nameResponse", Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
        public search_user_information_by_user_nameResponse search_user_information_by_user_name([System.Xml.Serialization.XmlElementAttribute(Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")] search_user_information_by_user_nameRequest search_user_information_by_user_nameRequest)
        {
            var request = new SoapRequest(@"ns1", "search_user_information_by_user_name", @namespace, this.UserToken.token);
            request.addParam(@"ns1", @namespace, "user_name", search_user_information_by_user_nameRequest.user_name);
            return (search_user_information_by_user_nameResponse)Invoke(request, typeof(search_user_information_by_user_nameResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_user_information_countResponse", Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
        public get_user_information_countResponse get_user_information_count([System.Xml.Serialization.XmlElementAttribute(Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")] get_user_information_countRequest get_user_information_countRequest)
        {
            var request = new SoapRequest(@"ns1", "get_user_information_count", @namespace, this.UserToken.token);
            return (get_user_information_countResponse)Invoke(request, typeof(get_user_information_countResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_user_information_enumerationResponse", Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
        public create_user_information_enumerationResponse create_user_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")] create_user_information_enumerationRequest create_user_information_enumerationRequest)
        {
            var request = new SoapRequest(@"ns1", "create_user_information_enumeration", @namespace, this.UserToken.token);
            request.addParam(@"ns1", @namespace, "number", create_user_information_enumerationRequest.number);
            return (create_user_information_enumerationResponse)Invoke(request, typeof(create_user_information_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_user_information_listResponse", Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
        public get_user_information_listResponse get_user_information_list([System.Xml.Serialization.XmlElementAttribute(Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")] get_user_information_listRequest get_user_information_listRequest)
        {
            var request = new SoapRequest(@"ns1", "get_user_information_list", @namespace, this.UserToken.token);
            request.addParam(@"ns1", @namespace, "enumeration", get_user_information_listRequest.enumeration);
            return (get_user_information_listResponse)Invoke(request, typeof(get_user_information_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_user_information_enumerationResponse", Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
        public destroy_user_information_enumerationResponse destroy_user_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")] destroy_user_information_enumerationRequest destroy_user_information_enumerationRequest)
        {
            var request = new SoapRequest(@"ns1", "destroy_user_information_enumeration", @namespace, this.UserToken.token);
            request.addParam(@"ns1", @namespace, "enumeration", destroy_user_information_enumerationRequest.enumeration);
            return (destroy_user_information_enumerationResponse)Invoke(request, typeof(destroy_user_information_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("set_panel_shortcut_settingResponse", Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
        public set_panel_shortcut_settingResponse set_panel_shortcut_setting([System.Xml.Serialization.XmlElementAttribute(Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")] set_panel_shortcut_settingRequest set_panel_shortcut_settingRequest)
        {
            var request = new SoapRequest(@"ns1", "set_panel_shortcut_setting", @namespace, this.UserToken.token);
            request.addParam(@"ns1", @namespace, "login_user_name", set_panel_shortcut_settingRequest.login_user_name);
            request.addParam(@"ns1", @namespace, "machine_code", set_panel_shortcut_settingRequest.machine_code);
            request.addParam(@"ns1", @namespace, "shortcut_setting", set_panel_shortcut_settingRequest.shortcut_setting);
            return (set_panel_shortcut_settingResponse)Invoke(request, typeof(set_panel_shortcut_settingResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_panel_shortcut_settingResponse", Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
        public get_panel_shortcut_settingResponse get_panel_shortcut_setting([System.Xml.Serialization.XmlElementAttribute(Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")] get_panel_shortcut_settingRequest get_panel_shortcut_settingRequest)
        {
            var request = new SoapRequest(@"ns1", "get_panel_shortcut_setting", @namespace, this.UserToken.token);
            request.addParam(@"ns1", @namespace, "login_user_name", get_panel_shortcut_settingRequest.login_user_name);
            return (get_panel_shortcut_settingResponse)Invoke(request, typeof(get_panel_shortcut_settingResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_passwordResponse", Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
        public update_passwordResponse update_password([System.Xml.Serialization.XmlElementAttribute(Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")] update_passwordRequest update_passwordRequest)
        {
            var request = new SoapRequest(@"ns1", "update_password", @namespace, this.UserToken.token);
            request.addParam(@"ns1", @namespace, "current_password", update_passwordRequest.current_password);
            request.addParam(@"ns1", @namespace, "new_password", update_passwordRequest.new_password);
            return (update_passwordResponse)Invoke(request, typeof(update_passwordResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("unlock_accountResponse", Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
        public unlock_accountResponse unlock_account([System.Xml.Serialization.XmlElementAttribute(Namespace = @"http://www.cydalio.com/ws/km-wsdl/setting/user_list")] unlock_accountRequest unlock_accountRequest)
        {
            var request = new SoapRequest(@"ns1", "unlock_account", @namespace, this.UserToken.token);
            request.addParam(@"ns1", @namespace, "login_user_name", unlock_accountRequest.login_user_name);
            return (unlock_accountResponse)Invoke(request, typeof(unlock_accountResponse));
        }
    }
}
