namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list", IsNullable = false)]
    public class get_service_informationRequest
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public class USER_LIST_ERROR_INFORMATION_ENTRY
    {
        private USER_INFORMATION_ENTRY user_informationField;

        private RESULT_CODE_TYPE resultField;

        public USER_INFORMATION_ENTRY user_information { get => this.user_informationField; set => this.user_informationField = value; }

        public RESULT_CODE_TYPE result { get => resultField; set => resultField = value; }
    }

    public class EXCHANGE_ONLINE_INFORMATION_ENTRY
    {
        private PROXY_AUTHENTICATION_SETTING_ENTRY proxy_authentication_settingField;

        [XmlElementAttribute(Order = 0)]
        public PROXY_AUTHENTICATION_SETTING_ENTRY proxy_authentication_setting { get => this.proxy_authentication_settingField; set => this.proxy_authentication_settingField = value; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public class PROXY_AUTHENTICATION_SETTING_ENTRY
    {
        private string user_nameField;

        private string passwordField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string user_name { get => this.user_nameField; set => this.user_nameField = value; }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string password { get => this.passwordField; set => this.passwordField = value; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public class USER_INFORMATION_ENTRY
    {
        private int idField;
        private bool idFieldSpecified;
        private string user_nameField;
        private string furiganaField;
        private string email_addressField;
        private int account_idField;
        private bool account_idFieldSpecified;
        private ACCESS_LEVEL_TYPE access_levelField;
        private bool access_levelFieldSpecified;
        private string login_user_nameField;
        private string login_user_passwordField;
        private string account_codeField;
        private USER_TYPE user_typeField;
        private bool user_typeFieldSpecified;
        private IC_CARD_INFORMATION_ENTRY ic_card_informationField;
        private PERSONALIZE_INFORMATION_ENTRY personalizeField;
        private JOB_AUTHORIZATION_ENTRY job_authorizationField;
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.ON_OFF_TYPE lock_statusField;
        private bool lock_statusFieldSpecified;
        private DATE_TIME_ENTRY password_registration_timeField;
        private POWER_USER_AUTHORITY_ENTRY power_user_authorityField;
        private string domain_nameField;
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.AUTHENTICATION_INFORMATION_TYPE authentication_informationField;
        private bool authentication_informationFieldSpecified;
        private int group_idField;
        private bool group_idFieldSpecified;
        private int ldap_full_nameField;
        private bool ldap_full_nameFieldSpecified;
        private CLOUD_USER_INFORMATION_ENTRY cloud_user_informationField;

        public POWER_USER_AUTHORITY_ENTRY power_user_authority { get => power_user_authorityField; set => power_user_authorityField = value; }
        public int id { get => this.idField; set => this.idField = value; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified { get => idFieldSpecified; set => idFieldSpecified = value; }

        public string user_name { get => user_nameField; set => user_nameField = value; }

        public string furigana { get => this.furiganaField; set => this.furiganaField = value; }

        public string email_address { get => this.email_addressField; set => this.email_addressField = value; }

        public int account_id { get => account_idField; set => account_idField = value; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool account_idSpecified { get => account_idFieldSpecified; set => account_idFieldSpecified = value; }

        public ACCESS_LEVEL_TYPE access_level { get => access_levelField; set => access_levelField = value; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool access_levelSpecified { get => access_levelFieldSpecified; set => access_levelFieldSpecified = value; }

        public string login_user_name { get => this.login_user_nameField; set => this.login_user_nameField = value; }

        public string login_user_password { get => login_user_passwordField; set => login_user_passwordField = value; }

        public string account_code { get => account_codeField; set => account_codeField = value; }

        public USER_TYPE user_type { get => user_typeField; set => user_typeField = value; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool user_typeSpecified { get => user_typeFieldSpecified; set => user_typeFieldSpecified = value; }

        public IC_CARD_INFORMATION_ENTRY ic_card_information { get => ic_card_informationField; set => ic_card_informationField = value; }

        public PERSONALIZE_INFORMATION_ENTRY personalize { get => personalizeField; set => personalizeField = value; }

        public JOB_AUTHORIZATION_ENTRY job_authorization { get => job_authorizationField; set => job_authorizationField = value; }

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.ON_OFF_TYPE lock_status { get => lock_statusField; set => lock_statusField = value; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lock_statusSpecified { get => lock_statusFieldSpecified; set => lock_statusFieldSpecified = value; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public int ldap_full_name { get => ldap_full_nameField; set => ldap_full_nameField = value; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ldap_fullnameSpecified { get => ldap_full_nameFieldSpecified; set => ldap_full_nameFieldSpecified = value; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ldap_full_nameSpecified { get => ldap_full_nameFieldSpecified; set => ldap_full_nameFieldSpecified = value; }

        public CLOUD_USER_INFORMATION_ENTRY cloud_user_information { get => cloud_user_informationField; set => cloud_user_informationField = value; }

        public DATE_TIME_ENTRY password_registration_time { get => password_registration_timeField; set => password_registration_timeField = value; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public string domain_name { get => domain_nameField; set => domain_nameField = value; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.AUTHENTICATION_INFORMATION_TYPE authentication_information { get => authentication_informationField; set => authentication_informationField = value; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_informationSpecified { get => authentication_informationFieldSpecified; set => authentication_informationFieldSpecified = value; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public int group_id { get => group_idField; set => group_idField = value; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool group_idSpecified { get => group_idFieldSpecified; set => group_idFieldSpecified = value; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public class IC_CARD_INFORMATION_ENTRY
    {
        private string unique_idField;

        private string detail_informationField;

        public string unique_id { get => this.unique_idField; set => this.unique_idField = value; }

        public string detail_information { get => this.detail_informationField; set => this.detail_informationField = value; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public class PERSONALIZE_INFORMATION_ENTRY
    {
        private DISPLAY_LANGUAGE_TYPE display_languageField;

        private bool display_languageFieldSpecified;

        private DEFAULT_SCREEN_TYPE default_screenField;

        private bool default_screenFieldSpecified;

        private SEND_DEFAULT_SCREEN_TYPE send_default_screenField;

        private bool send_default_screenFieldSpecified;

        private SHORTCUT_INFORMATION_ENTRY shortcut_settingField;

        private DEFAULT_ADDRESS_BOOK_TYPE default_address_bookField;


        private bool default_address_bookFieldSpecified;

        private DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE default_external_address_bookField;

        private bool default_external_address_bookFieldSpecified;

        private string default_screen_applicationField;

        private SYSTEM_SETTING_TYPE default_language_settingField;

        private bool default_language_settingFieldSpecified;

        private SYSTEM_SETTING_TYPE default_system_user_settingField;

        private bool default_system_user_settingFieldSpecified;

        private DEFAULT_KEYBOARD_DISPLAY_TYPE default_keyboard_display_settingField;

        private bool default_keyboard_display_settingFieldSpecified;

        private EXCHANGE_ONLINE_INFORMATION_ENTRY exchange_online_informationField;

        public EXCHANGE_ONLINE_INFORMATION_ENTRY exchange_online_information { get => exchange_online_informationField; set => exchange_online_informationField = value; }

        public DISPLAY_LANGUAGE_TYPE display_language { get => this.display_languageField; set => this.display_languageField = value; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool display_languageSpecified { get => display_languageFieldSpecified; set => display_languageFieldSpecified = value; }

        public SYSTEM_SETTING_TYPE default_language_setting { get => default_language_settingField; set => default_language_settingField = value; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool default_language_settingSpecified { get => default_language_settingFieldSpecified; set => default_language_settingFieldSpecified = value; }

        public SYSTEM_SETTING_TYPE default_system_user_setting { get => default_system_user_settingField; set => default_system_user_settingField = value; }

        public DEFAULT_KEYBOARD_DISPLAY_TYPE default_keyboard_display_setting { get => default_keyboard_display_settingField; set => default_keyboard_display_settingField = value; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool default_keyboard_display_settingSpecified { get => default_keyboard_display_settingFieldSpecified; set => default_keyboard_display_settingFieldSpecified = value; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool default_system_user_settingSpecified { get => default_system_user_settingFieldSpecified; set => default_system_user_settingFieldSpecified = value; }

        public DEFAULT_SCREEN_TYPE default_screen { get => default_screenField; set => default_screenField = value; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool default_screenSpecified { get => this.default_screenFieldSpecified; set => this.default_screenFieldSpecified = value; }

        public SEND_DEFAULT_SCREEN_TYPE send_default_screen { get => send_default_screenField; set => send_default_screenField = value; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool send_default_screenSpecified { get => this.send_default_screenFieldSpecified; set => this.send_default_screenFieldSpecified = value; }

        public SHORTCUT_INFORMATION_ENTRY shortcut_setting { get => shortcut_settingField; set => shortcut_settingField = value; }

        public DEFAULT_ADDRESS_BOOK_TYPE default_address_book { get => default_address_bookField; set => default_address_bookField = value; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool default_address_bookSpecified { get => this.default_address_bookFieldSpecified; set => this.default_address_bookFieldSpecified = value; }

        public DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE default_external_address_book { get => default_external_address_bookField; set => default_external_address_bookField = value; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool default_external_address_bookSpecified { get => default_external_address_bookFieldSpecified; set => default_external_address_bookFieldSpecified = value; }

        public string default_screen_application { get => default_screen_applicationField; set => default_screen_applicationField = value; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public class SHORTCUT_INFORMATION_ENTRY
    {
        private SHORTCUT_TYPE shortcut_typeField;

        private PANEL_SHORTCUT_SETTING_ENTRY private_shortcut_informationField;

        // No file names the values of this type, and the XML serializer writes an enum by name
        // only: it is not written (a type without names would fail the whole request).
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SHORTCUT_TYPE shortcut_type { get => this.shortcut_typeField; set => this.shortcut_typeField = value; }

        public PANEL_SHORTCUT_SETTING_ENTRY private_shortcut_information { get => private_shortcut_informationField; set => private_shortcut_informationField = value; }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public class PANEL_SHORTCUT_SETTING_ENTRY
    {
        private SHORTCUT_SETTING_ENTRY[] copyField;

        private SHORTCUT_SETTING_ENTRY[] sendField;

        private SHORTCUT_SETTING_ENTRY[] box_storeField;

        private SHORTCUT_SETTING_ENTRY[] box_printField;

        private SHORTCUT_SETTING_ENTRY[] box_sendField;

        private SHORTCUT_SETTING_ENTRY[] faxField;

        [System.Xml.Serialization.XmlElementAttribute("copy")]
        public SHORTCUT_SETTING_ENTRY[] copy { get => this.copyField; set => this.copyField = value; }

        [System.Xml.Serialization.XmlElementAttribute("send")]
        public SHORTCUT_SETTING_ENTRY[] send { get => this.sendField; set => this.sendField = value; }

        [System.Xml.Serialization.XmlElementAttribute("box_store")]
        public SHORTCUT_SETTING_ENTRY[] box_store { get => this.box_storeField; set => this.box_storeField = value; }

        [System.Xml.Serialization.XmlElementAttribute("box_print")]
        public SHORTCUT_SETTING_ENTRY[] box_print { get => this.box_printField; set => this.box_printField = value; }

        [System.Xml.Serialization.XmlElementAttribute("box_send")]
        public SHORTCUT_SETTING_ENTRY[] box_send { get => box_sendField; set => box_sendField = value; }

        [System.Xml.Serialization.XmlElementAttribute("fax")]
        public SHORTCUT_SETTING_ENTRY[] fax { get => faxField; set => faxField = value; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public class SHORTCUT_SETTING_ENTRY
    {
        private string nameField;

        private SHORTCUT_SETTING_PARAMETER_ENTRY[] parameterField;

        private SHORTCUT_FUNCTION_TYPE functionField;

        private bool functionFieldSpecified;

        public string name { get => this.nameField; set => this.nameField = value; }

        [System.Xml.Serialization.XmlElementAttribute("parameter")]
        public SHORTCUT_SETTING_PARAMETER_ENTRY[] parameter { get => parameterField; set => parameterField = value; }

        // No file names the values of this type, and the XML serializer writes an enum by name
        // only: it is not written (a type without names would fail the whole request).
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SHORTCUT_FUNCTION_TYPE function { get => functionField; set => functionField = value; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool functionSpecified { get => functionFieldSpecified; set => functionFieldSpecified = value; }
    }
}
