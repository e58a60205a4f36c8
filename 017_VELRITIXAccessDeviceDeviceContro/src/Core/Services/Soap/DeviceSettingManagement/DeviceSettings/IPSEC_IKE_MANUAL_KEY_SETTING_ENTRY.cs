namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class IPSEC_IKE_MANUAL_KEY_SETTING_ENTRY {
        
        private IPSEC_IKE_PROTOCOL_TYPE __protocol_modeField;
        
        private bool __protocol_modeFieldSpecified;
        
        private IPSEC_IKE_HASH_TYPE __hash_modeField;
        
        private bool __hash_modeFieldSpecified;
        
        private IPSEC_IKE_ENCRYPTION_MANUAL_TYPE __encryption_modeField;
        
        private bool __encryption_modeFieldSpecified;
        
        private IPSEC_IKE_SPI_FORMAT_TYPE __spi_formatField;
        
        private bool __spi_formatFieldSpecified;
        
        private int __spi_for_inboundField;
        
        private bool __spi_for_inboundFieldSpecified;
        
        private int __spi_for_outboundField;
        
        private bool __spi_for_outboundFieldSpecified;
        
        private IPSEC_IKE_MANUAL_KEY_FORMAT_TYPE __key_formatField;
        
        private bool __key_formatFieldSpecified;
        
        private string __authentication_key_for_inboundField;
        
        private string __authentication_key_for_outboundField;
        
        private string __encryption_key_for_inboundField;
        
        private string __encryption_key_for_outboundField;
        
        public IPSEC_IKE_PROTOCOL_TYPE protocol_mode {
            get {
                return this.__protocol_modeField;
            }
            set {
                this.__protocol_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_modeSpecified {
            get {
                return this.__protocol_modeFieldSpecified;
            }
            set {
                this.__protocol_modeFieldSpecified = value;
            }
        }
        
        public IPSEC_IKE_HASH_TYPE hash_mode {
            get {
                return this.__hash_modeField;
            }
            set {
                this.__hash_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hash_modeSpecified {
            get {
                return this.__hash_modeFieldSpecified;
            }
            set {
                this.__hash_modeFieldSpecified = value;
            }
        }
        
        public IPSEC_IKE_ENCRYPTION_MANUAL_TYPE encryption_mode {
            get {
                return this.__encryption_modeField;
            }
            set {
                this.__encryption_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryption_modeSpecified {
            get {
                return this.__encryption_modeFieldSpecified;
            }
            set {
                this.__encryption_modeFieldSpecified = value;
            }
        }
        
        public IPSEC_IKE_SPI_FORMAT_TYPE spi_format {
            get {
                return this.__spi_formatField;
            }
            set {
                this.__spi_formatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool spi_formatSpecified {
            get {
                return this.__spi_formatFieldSpecified;
            }
            set {
                this.__spi_formatFieldSpecified = value;
            }
        }
        
        public int spi_for_inbound {
            get {
                return this.__spi_for_inboundField;
            }
            set {
                this.__spi_for_inboundField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool spi_for_inboundSpecified {
            get {
                return this.__spi_for_inboundFieldSpecified;
            }
            set {
                this.__spi_for_inboundFieldSpecified = value;
            }
        }
        
        public int spi_for_outbound {
            get {
                return this.__spi_for_outboundField;
            }
            set {
                this.__spi_for_outboundField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool spi_for_outboundSpecified {
            get {
                return this.__spi_for_outboundFieldSpecified;
            }
            set {
                this.__spi_for_outboundFieldSpecified = value;
            }
        }
        
        public IPSEC_IKE_MANUAL_KEY_FORMAT_TYPE key_format {
            get {
                return this.__key_formatField;
            }
            set {
                this.__key_formatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool key_formatSpecified {
            get {
                return this.__key_formatFieldSpecified;
            }
            set {
                this.__key_formatFieldSpecified = value;
            }
        }
        
        public string authentication_key_for_inbound {
            get {
                return this.__authentication_key_for_inboundField;
            }
            set {
                this.__authentication_key_for_inboundField = value;
            }
        }
        
        public string authentication_key_for_outbound {
            get {
                return this.__authentication_key_for_outboundField;
            }
            set {
                this.__authentication_key_for_outboundField = value;
            }
        }
        
        public string encryption_key_for_inbound {
            get {
                return this.__encryption_key_for_inboundField;
            }
            set {
                this.__encryption_key_for_inboundField = value;
            }
        }
        
        public string encryption_key_for_outbound {
            get {
                return this.__encryption_key_for_outboundField;
            }
            set {
                this.__encryption_key_for_outboundField = value;
            }
        }
    }
}
