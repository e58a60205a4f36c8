using System;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class USER_INFORMATION_SETTING_ENTRY {
        
        private ON_OFF_TYPE user_registration_to_deviceField;
        
        private bool user_registration_to_deviceFieldSpecified;
        
        private ON_OFF_TYPE overwritingField;
        
        private bool overwritingFieldSpecified;
        
        private ON_OFF_TYPE expiration_settingField;
        
        private bool expiration_settingFieldSpecified;
        
        private int expiration_timeField;
        
        private bool expiration_timeFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute()]
        public ON_OFF_TYPE user_registration_to_device {
            get {
                return this.user_registration_to_deviceField;
            }
            set {
                this.user_registration_to_deviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool user_registration_to_deviceSpecified {
            get {
                return this.user_registration_to_deviceFieldSpecified;
            }
            set {
                this.user_registration_to_deviceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public ON_OFF_TYPE overwriting {
            get {
                return this.overwritingField;
            }
            set {
                this.overwritingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overwritingSpecified {
            get {
                return this.overwritingFieldSpecified;
            }
            set {
                this.overwritingFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public ON_OFF_TYPE expiration_setting {
            get {
                return this.expiration_settingField;
            }
            set {
                this.expiration_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expiration_settingSpecified {
            get {
                return this.expiration_settingFieldSpecified;
            }
            set {
                this.expiration_settingFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int expiration_time {
            get {
                return this.expiration_timeField;
            }
            set {
                this.expiration_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expiration_timeSpecified {
            get {
                return this.expiration_timeFieldSpecified;
            }
            set {
                this.expiration_timeFieldSpecified = value;
            }
        }
    }
}
