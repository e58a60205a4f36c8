using System;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class ACCOUNT_LOCK_SETTING_ENTRY {
        
        private ON_OFF_TYPE enableField;
        
        private bool enableFieldSpecified;
        
        private int login_max_failureField;
        
        private bool login_max_failureFieldSpecified;
        
        private int lockout_durationField;
        
        private bool lockout_durationFieldSpecified;
        
        private ACCOUNT_LOCK_USER_TYPE user_typeField;
        
        private bool user_typeFieldSpecified;
        
        public ON_OFF_TYPE enable {
            get {
                return this.enableField;
            }
            set {
                this.enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enableSpecified {
            get {
                return this.enableFieldSpecified;
            }
            set {
                this.enableFieldSpecified = value;
            }
        }
        
        public int login_max_failure {
            get {
                return this.login_max_failureField;
            }
            set {
                this.login_max_failureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool login_max_failureSpecified {
            get {
                return this.login_max_failureFieldSpecified;
            }
            set {
                this.login_max_failureFieldSpecified = value;
            }
        }
        
        public int lockout_duration {
            get {
                return this.lockout_durationField;
            }
            set {
                this.lockout_durationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lockout_durationSpecified {
            get {
                return this.lockout_durationFieldSpecified;
            }
            set {
                this.lockout_durationFieldSpecified = value;
            }
        }
        
        public ACCOUNT_LOCK_USER_TYPE user_type {
            get {
                return this.user_typeField;
            }
            set {
                this.user_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool user_typeSpecified {
            get {
                return this.user_typeFieldSpecified;
            }
            set {
                this.user_typeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class PASSWORD_RANDOMNESS_SETTING_ENTRY {
        
        private ON_OFF_TYPE policy_1Field;
        
        private bool policy_1FieldSpecified;
        
        private PASSWORD_RANDOMNESS_TYPE policy_2Field;
        
        private bool policy_2FieldSpecified;
        
        private PASSWORD_RANDOMNESS_TYPE policy_3Field;
        
        private bool policy_3FieldSpecified;
        
        private PASSWORD_RANDOMNESS_TYPE policy_4Field;
        
        private bool policy_4FieldSpecified;
        
        private PASSWORD_RANDOMNESS_TYPE policy_5Field;
        
        private bool policy_5FieldSpecified;
        
        public ON_OFF_TYPE policy_1 {
            get {
                return this.policy_1Field;
            }
            set {
                this.policy_1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool policy_1Specified {
            get {
                return this.policy_1FieldSpecified;
            }
            set {
                this.policy_1FieldSpecified = value;
            }
        }
        
        public PASSWORD_RANDOMNESS_TYPE policy_2 {
            get {
                return this.policy_2Field;
            }
            set {
                this.policy_2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool policy_2Specified {
            get {
                return this.policy_2FieldSpecified;
            }
            set {
                this.policy_2FieldSpecified = value;
            }
        }
        
        public PASSWORD_RANDOMNESS_TYPE policy_3 {
            get {
                return this.policy_3Field;
            }
            set {
                this.policy_3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool policy_3Specified {
            get {
                return this.policy_3FieldSpecified;
            }
            set {
                this.policy_3FieldSpecified = value;
            }
        }
        
        public PASSWORD_RANDOMNESS_TYPE policy_4 {
            get {
                return this.policy_4Field;
            }
            set {
                this.policy_4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool policy_4Specified {
            get {
                return this.policy_4FieldSpecified;
            }
            set {
                this.policy_4FieldSpecified = value;
            }
        }
        
        public PASSWORD_RANDOMNESS_TYPE policy_5 {
            get {
                return this.policy_5Field;
            }
            set {
                this.policy_5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool policy_5Specified {
            get {
                return this.policy_5FieldSpecified;
            }
            set {
                this.policy_5FieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class PASSWORD_POLICY_SETTING_ENTRY {
        
        private ON_OFF_TYPE enableField;
        
        private bool enableFieldSpecified;
        
        private int password_lengthField;
        
        private bool password_lengthFieldSpecified;
        
        private PASSWORD_RANDOMNESS_SETTING_ENTRY password_randomnessField;
        
        private int password_validityField;
        
        private bool password_validityFieldSpecified;
        
        public ON_OFF_TYPE enable {
            get {
                return this.enableField;
            }
            set {
                this.enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enableSpecified {
            get {
                return this.enableFieldSpecified;
            }
            set {
                this.enableFieldSpecified = value;
            }
        }
        
        public int password_length {
            get {
                return this.password_lengthField;
            }
            set {
                this.password_lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool password_lengthSpecified {
            get {
                return this.password_lengthFieldSpecified;
            }
            set {
                this.password_lengthFieldSpecified = value;
            }
        }
        
        public PASSWORD_RANDOMNESS_SETTING_ENTRY password_randomness {
            get {
                return this.password_randomnessField;
            }
            set {
                this.password_randomnessField = value;
            }
        }
        
        public int password_validity {
            get {
                return this.password_validityField;
            }
            set {
                this.password_validityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool password_validitySpecified {
            get {
                return this.password_validityFieldSpecified;
            }
            set {
                this.password_validityFieldSpecified = value;
            }
        }
    }
}
