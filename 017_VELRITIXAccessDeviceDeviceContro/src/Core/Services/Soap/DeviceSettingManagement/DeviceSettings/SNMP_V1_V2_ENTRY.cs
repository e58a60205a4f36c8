namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class SNMP_V1_V2_ENTRY {
        
        private ON_OFF_TYPE protocol_modeField;
        
        private bool protocol_modeFieldSpecified;
        
        private string read_communityField;
        
        private string write_communityField;
        
        private string sys_contactField;
        
        private string sys_nameField;
        
        private string sys_locationField;
        
        private ON_OFF_TYPE hp_web_jetadmin_compatibilityField;
        
        private bool hp_web_jetadmin_compatibilityFieldSpecified;
        
        private ON_OFF_TYPE authentication_trapsField;
        
        private bool authentication_trapsFieldSpecified;
        
        private SNMP_TRAP_RECIPIENT_ENTRY[] trap_recipientField;
        
        private AVAILABLE_NETWORK_TYPE[] available_networkField;
        
        public ON_OFF_TYPE protocol_mode {
            get {
                return this.protocol_modeField;
            }
            set {
                this.protocol_modeField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool protocol_modeSpecified {
            get {
                return this.protocol_modeFieldSpecified;
            }
            set {
                this.protocol_modeFieldSpecified = value;
            }
        }
        
        public string read_community {
            get {
                return this.read_communityField;
            }
            set {
                this.read_communityField = value;
            }
        }
        
        public string write_community {
            get {
                return this.write_communityField;
            }
            set {
                this.write_communityField = value;
            }
        }
        
        public string sys_contact {
            get {
                return this.sys_contactField;
            }
            set {
                this.sys_contactField = value;
            }
        }
        
        public string sys_name {
            get {
                return this.sys_nameField;
            }
            set {
                this.sys_nameField = value;
            }
        }
        
        public string sys_location {
            get {
                return this.sys_locationField;
            }
            set {
                this.sys_locationField = value;
            }
        }
        
        public ON_OFF_TYPE hp_web_jetadmin_compatibility {
            get {
                return this.hp_web_jetadmin_compatibilityField;
            }
            set {
                this.hp_web_jetadmin_compatibilityField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool hp_web_jetadmin_compatibilitySpecified {
            get {
                return this.hp_web_jetadmin_compatibilityFieldSpecified;
            }
            set {
                this.hp_web_jetadmin_compatibilityFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE authentication_traps {
            get {
                return this.authentication_trapsField;
            }
            set {
                this.authentication_trapsField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool authentication_trapsSpecified {
            get {
                return this.authentication_trapsFieldSpecified;
            }
            set {
                this.authentication_trapsFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute("trap_recipient")]
        public SNMP_TRAP_RECIPIENT_ENTRY[] trap_recipient {
            get {
                return this.trap_recipientField;
            }
            set {
                this.trap_recipientField = value;
            }
        }
        
        [XmlElementAttribute("available_network")]
        public AVAILABLE_NETWORK_TYPE[] available_network {
            get {
                return this.available_networkField;
            }
            set {
                this.available_networkField = value;
            }
        }
    }
}
