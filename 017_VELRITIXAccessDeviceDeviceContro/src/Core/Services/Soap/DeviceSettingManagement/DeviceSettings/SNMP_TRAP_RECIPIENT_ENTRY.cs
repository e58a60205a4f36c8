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
    public class SNMP_TRAP_RECIPIENT_ENTRY {
        
        private string trap_communityField;
        
        private IPV4_ADDRESS_TYPE trap_ipv4_addressField;
        
        private IPV6_ADDRESS_TYPE trap_ipv6_addressField;
        
        private IPX_ADDRESS_TYPE trap_ipx_addressField;
        
        private EVENT_ERROR_TRAP_ITEM_ENTRY selected_errorsField;
        
        private ON_OFF_TYPE trap_ipv4_enable_modeField;
        
        private bool trap_ipv4_enable_modeFieldSpecified;
        
        private ON_OFF_TYPE trap_ipv6_enable_modeField;
        
        private bool trap_ipv6_enable_modeFieldSpecified;
        
        private ON_OFF_TYPE trap_ipx_enable_modeField;
        
        private bool trap_ipx_enable_modeFieldSpecified;
        
        public string trap_community {
            get {
                return this.trap_communityField;
            }
            set {
                this.trap_communityField = value;
            }
        }
        
        public IPV4_ADDRESS_TYPE trap_ipv4_address {
            get {
                return this.trap_ipv4_addressField;
            }
            set {
                this.trap_ipv4_addressField = value;
            }
        }
        
        public IPV6_ADDRESS_TYPE trap_ipv6_address {
            get {
                return this.trap_ipv6_addressField;
            }
            set {
                this.trap_ipv6_addressField = value;
            }
        }
        
        public IPX_ADDRESS_TYPE trap_ipx_address {
            get {
                return this.trap_ipx_addressField;
            }
            set {
                this.trap_ipx_addressField = value;
            }
        }
        
        public EVENT_ERROR_TRAP_ITEM_ENTRY selected_errors {
            get {
                return this.selected_errorsField;
            }
            set {
                this.selected_errorsField = value;
            }
        }
        
        public ON_OFF_TYPE trap_ipv4_enable_mode {
            get {
                return this.trap_ipv4_enable_modeField;
            }
            set {
                this.trap_ipv4_enable_modeField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool trap_ipv4_enable_modeSpecified {
            get {
                return this.trap_ipv4_enable_modeFieldSpecified;
            }
            set {
                this.trap_ipv4_enable_modeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE trap_ipv6_enable_mode {
            get {
                return this.trap_ipv6_enable_modeField;
            }
            set {
                this.trap_ipv6_enable_modeField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool trap_ipv6_enable_modeSpecified {
            get {
                return this.trap_ipv6_enable_modeFieldSpecified;
            }
            set {
                this.trap_ipv6_enable_modeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE trap_ipx_enable_mode {
            get {
                return this.trap_ipx_enable_modeField;
            }
            set {
                this.trap_ipx_enable_modeField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool trap_ipx_enable_modeSpecified {
            get {
                return this.trap_ipx_enable_modeFieldSpecified;
            }
            set {
                this.trap_ipx_enable_modeFieldSpecified = value;
            }
        }
    }
}
