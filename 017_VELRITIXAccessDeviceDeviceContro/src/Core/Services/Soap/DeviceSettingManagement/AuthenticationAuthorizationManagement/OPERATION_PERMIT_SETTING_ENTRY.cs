using System;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class OPERATION_PERMIT_SETTING_ENTRY {
        
        private ON_OFF_TYPE addressbookField;
        
        private bool addressbookFieldSpecified;
        
        private ON_OFF_TYPE onetouchField;
        
        private bool onetouchFieldSpecified;
        
        private SHARE_SETTING_TYPE device_address_book_share_settingField;
        
        private bool device_address_book_share_settingFieldSpecified;
        
        public ON_OFF_TYPE addressbook {
            get {
                return this.addressbookField;
            }
            set {
                this.addressbookField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool addressbookSpecified {
            get {
                return this.addressbookFieldSpecified;
            }
            set {
                this.addressbookFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE onetouch {
            get {
                return this.onetouchField;
            }
            set {
                this.onetouchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool onetouchSpecified {
            get {
                return this.onetouchFieldSpecified;
            }
            set {
                this.onetouchFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public SHARE_SETTING_TYPE device_address_book_share_setting {
            get {
                return this.device_address_book_share_settingField;
            }
            set {
                this.device_address_book_share_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool device_address_book_share_settingSpecified {
            get {
                return this.device_address_book_share_settingFieldSpecified;
            }
            set {
                this.device_address_book_share_settingFieldSpecified = value;
            }
        }
    }
}
