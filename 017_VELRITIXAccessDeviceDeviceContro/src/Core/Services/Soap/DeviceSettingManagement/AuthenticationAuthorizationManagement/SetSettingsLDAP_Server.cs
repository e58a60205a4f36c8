using System;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class ACQUISITION_OF_USER_INFORMATION_ENTRY {
        
        private string name1Field;
        
        private string name2Field;
        
        private string emailField;
        
        public string name1 {
            get {
                return this.name1Field;
            }
            set {
                this.name1Field = value;
            }
        }
        
        public string name2 {
            get {
                return this.name2Field;
            }
            set {
                this.name2Field = value;
            }
        }
        
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class LDAP_SETTING_ENTRY {
        
        private string server_nameField;
        
        private int port_numberField;
        
        private bool port_numberFieldSpecified;
        
        private int search_timeoutField;
        
        private bool search_timeoutFieldSpecified;
        
        private LDAP_ENCRYPTION_TYPE encryptionField;
        
        private bool encryptionFieldSpecified;
        
        private LDAP_AUTHENTICATION_MODE_TYPE authentication_modeField;
        
        private bool authentication_modeFieldSpecified;
        
        public string server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }
        
        public int port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified {
            get {
                return this.port_numberFieldSpecified;
            }
            set {
                this.port_numberFieldSpecified = value;
            }
        }
        
        public int search_timeout {
            get {
                return this.search_timeoutField;
            }
            set {
                this.search_timeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool search_timeoutSpecified {
            get {
                return this.search_timeoutFieldSpecified;
            }
            set {
                this.search_timeoutFieldSpecified = value;
            }
        }
        
        public LDAP_ENCRYPTION_TYPE encryption {
            get {
                return this.encryptionField;
            }
            set {
                this.encryptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryptionSpecified {
            get {
                return this.encryptionFieldSpecified;
            }
            set {
                this.encryptionFieldSpecified = value;
            }
        }
        
        public LDAP_AUTHENTICATION_MODE_TYPE authentication_mode {
            get {
                return this.authentication_modeField;
            }
            set {
                this.authentication_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_modeSpecified {
            get {
                return this.authentication_modeFieldSpecified;
            }
            set {
                this.authentication_modeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class NETWORK_USER_PROPERTY_SETTING_ENTRY {
        
        private ON_OFF_TYPE obtain_network_user_propertyField;
        
        private bool obtain_network_user_propertyFieldSpecified;
        
        private LDAP_SETTING_ENTRY ldap_settingField;
        
        private ACQUISITION_OF_USER_INFORMATION_ENTRY acquisition_of_user_informationField;
        
        public ON_OFF_TYPE obtain_network_user_property {
            get {
                return this.obtain_network_user_propertyField;
            }
            set {
                this.obtain_network_user_propertyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool obtain_network_user_propertySpecified {
            get {
                return this.obtain_network_user_propertyFieldSpecified;
            }
            set {
                this.obtain_network_user_propertyFieldSpecified = value;
            }
        }
        
        public LDAP_SETTING_ENTRY ldap_setting {
            get {
                return this.ldap_settingField;
            }
            set {
                this.ldap_settingField = value;
            }
        }
        
        public ACQUISITION_OF_USER_INFORMATION_ENTRY acquisition_of_user_information {
            get {
                return this.acquisition_of_user_informationField;
            }
            set {
                this.acquisition_of_user_informationField = value;
            }
        }
    }
}
