using System;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class GUEST_USER_SETTING_ENTRY {
        
        private string user_nameField;
        
        private string furiganaField;
        
        private string account_codeField;
        
        private JOB_AUTHORIZATION_ENTRY job_authorizationField;
        
        public string user_name {
            get {
                return this.user_nameField;
            }
            set {
                this.user_nameField = value;
            }
        }
        
        public string furigana {
            get {
                return this.furiganaField;
            }
            set {
                this.furiganaField = value;
            }
        }
        
        public string account_code {
            get {
                return this.account_codeField;
            }
            set {
                this.account_codeField = value;
            }
        }
        
        public JOB_AUTHORIZATION_ENTRY job_authorization {
            get {
                return this.job_authorizationField;
            }
            set {
                this.job_authorizationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class EACH_FUNCTION_LOGIN_SETTING_ENTRY {
        
        private ON_OFF_TYPE modeField;
        
        private bool modeFieldSpecified;
        
        private GUEST_USER_SETTING_ENTRY guest_user_settingField;
        
        private GUEST_USER_SETTING_ENTRY guest2_user_settingField;
        
        public ON_OFF_TYPE mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified {
            get {
                return this.modeFieldSpecified;
            }
            set {
                this.modeFieldSpecified = value;
            }
        }
        
        public GUEST_USER_SETTING_ENTRY guest_user_setting {
            get {
                return this.guest_user_settingField;
            }
            set {
                this.guest_user_settingField = value;
            }
        }
        
        public GUEST_USER_SETTING_ENTRY guest2_user_setting {
            get {
                return this.guest2_user_settingField;
            }
            set {
                this.guest2_user_settingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class SIMPLE_LOGIN_SETTING_ENTRY {
        
        private ON_OFF_TYPE simple_login_modeField;
        
        private bool simple_login_modeFieldSpecified;
        
        public ON_OFF_TYPE simple_login_mode {
            get {
                return this.simple_login_modeField;
            }
            set {
                this.simple_login_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool simple_login_modeSpecified {
            get {
                return this.simple_login_modeFieldSpecified;
            }
            set {
                this.simple_login_modeFieldSpecified = value;
            }
        }
    }
}
