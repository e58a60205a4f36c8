namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement {
    using Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement;
    using Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement.GroupAuthorization;
    using Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement.SimpleLogin;


    /// <remarks/>
    public interface IAuthenticationAuthorizationSettingService
    {
        /// <remarks/>
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY UserToken { get; set; }

        /// <remarks/>
        int Timeout { get; set; }

        /// <remarks/>
        string Url { get; set; }

        /// <remarks/>
        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);
        
        /// <remarks/>
        get_authentication_authorization_configurationResponse get_authentication_authorization_configuration(get_authentication_authorization_configurationRequest get_authentication_authorization_configurationRequest);
        
        /// <remarks/>
        set_authentication_authorization_configurationResponse set_authentication_authorization_configuration(set_authentication_authorization_configurationRequest set_authentication_authorization_configurationRequest);
       
        /// <remarks/>
        add_group_authorization_informationResponse add_group_authorization_information(GROUP_AUTHORIZATION_PROPERTY_ENTRY[] add_group_authorization_informationRequest);
        
        /// <remarks/>
        update_group_authorization_informationResponse update_group_authorization_information(GROUP_AUTHORIZATION_INFORMATION_UPDATE_ENTRY[] update_group_authorization_informationRequest);
        
        /// <remarks/>
        delete_group_authorization_informationResponse delete_group_authorization_information(uint[] delete_group_authorization_informationRequest);
        
        /// <remarks/>
        search_group_authorization_information_by_group_idResponse search_group_authorization_information_by_group_id(search_group_authorization_information_by_group_idRequest search_group_authorization_information_by_group_idRequest);
        
        /// <remarks/>
        get_group_authorization_information_countResponse get_group_authorization_information_count(get_group_authorization_information_countRequest get_group_authorization_information_countRequest);
        
        /// <remarks/>
        create_group_authorization_information_enumerationResponse create_group_authorization_information_enumeration(create_group_authorization_information_enumerationRequest create_group_authorization_information_enumerationRequest);
        
        /// <remarks/>
        get_group_authorization_information_listResponse get_group_authorization_information_list(get_group_authorization_information_listRequest get_group_authorization_information_listRequest);
        
        /// <remarks/>
        destroy_group_authorization_information_enumerationResponse destroy_group_authorization_information_enumeration(destroy_group_authorization_information_enumerationRequest destroy_group_authorization_information_enumerationRequest);
    
        /// <remarks/>
        add_simple_login_informationResponse add_simple_login_information(SIMPLE_LOGIN_INFORMATION_ENTRY[] add_simple_login_informationRequest);
        
        /// <remarks/>
        update_simple_login_informationResponse update_simple_login_information(SIMPLE_LOGIN_INFORMATION_ENTRY[] update_simple_login_informationRequest);
        
        /// <remarks/>
        delete_simple_login_informationResponse delete_simple_login_information(int[] delete_simple_login_informationRequest);
        
        /// <remarks/>
        search_simple_login_information_by_idResponse search_simple_login_information_by_id(search_simple_login_information_by_idRequest search_simple_login_information_by_idRequest);
        
        /// <remarks/>
        get_simple_login_information_countResponse get_simple_login_information_count(get_simple_login_information_countRequest get_simple_login_information_countRequest);
        
        /// <remarks/>
        create_simple_login_information_enumerationResponse create_simple_login_information_enumeration(create_simple_login_information_enumerationRequest create_simple_login_information_enumerationRequest);
        
        /// <remarks/>
        get_simple_login_information_listResponse get_simple_login_information_list(get_simple_login_information_listRequest get_simple_login_information_listRequest);
        
        /// <remarks/>
        destroy_simple_login_information_enumerationResponse destroy_simple_login_information_enumeration(destroy_simple_login_information_enumerationRequest destroy_simple_login_information_enumerationRequest);
    }
}
