using System;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class MY_JOB_BATCH_OUTPUT_SETTING_ENTRY {
        
        private ON_OFF_TYPE modeField;
        
        private bool modeFieldSpecified;
        
        private AUTH_STATUS_AFTER_PRINTING_TYPE auth_status_after_printingField;
        
        private bool auth_status_after_printingFieldSpecified;
        
        private ON_OFF_TYPE omit_pin_and_copiesField;
        
        private bool omit_pin_and_copiesFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute()]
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
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public AUTH_STATUS_AFTER_PRINTING_TYPE auth_status_after_printing {
            get {
                return this.auth_status_after_printingField;
            }
            set {
                this.auth_status_after_printingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auth_status_after_printingSpecified {
            get {
                return this.auth_status_after_printingFieldSpecified;
            }
            set {
                this.auth_status_after_printingFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public ON_OFF_TYPE omit_pin_and_copies {
            get {
                return this.omit_pin_and_copiesField;
            }
            set {
                this.omit_pin_and_copiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool omit_pin_and_copiesSpecified {
            get {
                return this.omit_pin_and_copiesFieldSpecified;
            }
            set {
                this.omit_pin_and_copiesFieldSpecified = value;
            }
        }
    }
}
