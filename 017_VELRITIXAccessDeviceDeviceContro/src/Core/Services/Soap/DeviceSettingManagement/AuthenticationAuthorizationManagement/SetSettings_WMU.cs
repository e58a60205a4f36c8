using System;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class DEVICE_SETTING_AUTHORIZATION_SETTING_ENTRY {
        
        private PERMIT_PROHIBIT_TYPE power_user_authority1Field;
        
        private bool power_user_authority1FieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE power_user_authority2Field;
        
        private bool power_user_authority2FieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE power_user_authority3Field;
        
        private bool power_user_authority3FieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE power_user_authority4Field;
        
        private bool power_user_authority4FieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE power_user_authority5Field;
        
        private bool power_user_authority5FieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE power_user_authority6Field;
        
        private bool power_user_authority6FieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute()]
        public PERMIT_PROHIBIT_TYPE power_user_authority1 {
            get {
                return this.power_user_authority1Field;
            }
            set {
                this.power_user_authority1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool power_user_authority1Specified {
            get {
                return this.power_user_authority1FieldSpecified;
            }
            set {
                this.power_user_authority1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public PERMIT_PROHIBIT_TYPE power_user_authority2 {
            get {
                return this.power_user_authority2Field;
            }
            set {
                this.power_user_authority2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool power_user_authority2Specified {
            get {
                return this.power_user_authority2FieldSpecified;
            }
            set {
                this.power_user_authority2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public PERMIT_PROHIBIT_TYPE power_user_authority3 {
            get {
                return this.power_user_authority3Field;
            }
            set {
                this.power_user_authority3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool power_user_authority3Specified {
            get {
                return this.power_user_authority3FieldSpecified;
            }
            set {
                this.power_user_authority3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public PERMIT_PROHIBIT_TYPE power_user_authority4 {
            get {
                return this.power_user_authority4Field;
            }
            set {
                this.power_user_authority4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool power_user_authority4Specified {
            get {
                return this.power_user_authority4FieldSpecified;
            }
            set {
                this.power_user_authority4FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public PERMIT_PROHIBIT_TYPE power_user_authority5 {
            get {
                return this.power_user_authority5Field;
            }
            set {
                this.power_user_authority5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool power_user_authority5Specified {
            get {
                return this.power_user_authority5FieldSpecified;
            }
            set {
                this.power_user_authority5FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public PERMIT_PROHIBIT_TYPE power_user_authority6 {
            get {
                return this.power_user_authority6Field;
            }
            set {
                this.power_user_authority6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool power_user_authority6Specified {
            get {
                return this.power_user_authority6FieldSpecified;
            }
            set {
                this.power_user_authority6FieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class DEFAULT_USER_AUTHORITY_SETTING_ENTRY {
        
        private ACCESS_LEVEL_TYPE access_levelField;
        
        private bool access_levelFieldSpecified;
        
        private DEVICE_SETTING_AUTHORIZATION_SETTING_ENTRY device_setting_authorizationField;
        
        private JOB_AUTHORIZATION_ENTRY job_authorization_informationField;
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public ACCESS_LEVEL_TYPE access_level {
            get {
                return this.access_levelField;
            }
            set {
                this.access_levelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool access_levelSpecified {
            get {
                return this.access_levelFieldSpecified;
            }
            set {
                this.access_levelFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public DEVICE_SETTING_AUTHORIZATION_SETTING_ENTRY device_setting_authorization {
            get {
                return this.device_setting_authorizationField;
            }
            set {
                this.device_setting_authorizationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public JOB_AUTHORIZATION_ENTRY job_authorization_information {
            get {
                return this.job_authorization_informationField;
            }
            set {
                this.job_authorization_informationField = value;
            }
        }
    }
}
