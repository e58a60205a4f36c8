using System;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class JOB_AUTHORIZATION_ENTRY {
        
        private PERMIT_PROHIBIT_TYPE print_black_and_whiteField;
        
        private bool print_black_and_whiteFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE print_full_colorField;
        
        private bool print_full_colorFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE copy_black_and_whiteField;
        
        private bool copy_black_and_whiteFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE copy_single_colorField;
        
        private bool copy_single_colorFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE copy_full_colorField;
        
        private bool copy_full_colorFieldSpecified;

        private PERMIT_PROHIBIT_TYPE sendField;

        private bool sendFieldSpecified;

        private PERMIT_PROHIBIT_TYPE fax_sendField;

        private bool fax_sendFieldSpecified;

        private PERMIT_PROHIBIT_TYPE storing_in_boxField;

        private bool storing_in_boxFieldSpecified;

        private PERMIT_PROHIBIT_TYPE storing_in_memoryField;

        private bool storing_in_memoryFieldSpecified;

        private DUPLEX_PERMIT_PROHIBIT_TYPE copy_print_duplexField;

        private bool copy_print_duplexFieldSpecified;

        private COMBINE_PERMIT_PROHIBIT_TYPE copy_print_combineField;

        private bool copy_print_combineFieldSpecified;
        
        private ECOPRINT_PERMIT_PROHIBIT_TYPE copy_print_ecoprintField;

        private bool copy_print_ecoprintFieldSpecified;
        
        public PERMIT_PROHIBIT_TYPE print_black_and_white {
            get {
                return this.print_black_and_whiteField;
            }
            set {
                this.print_black_and_whiteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_black_and_whiteSpecified {
            get {
                return this.print_black_and_whiteFieldSpecified;
            }
            set {
                this.print_black_and_whiteFieldSpecified = value;
            }
        }
        
        public PERMIT_PROHIBIT_TYPE print_full_color {
            get {
                return this.print_full_colorField;
            }
            set {
                this.print_full_colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_full_colorSpecified {
            get {
                return this.print_full_colorFieldSpecified;
            }
            set {
                this.print_full_colorFieldSpecified = value;
            }
        }
        
        public PERMIT_PROHIBIT_TYPE copy_black_and_white {
            get {
                return this.copy_black_and_whiteField;
            }
            set {
                this.copy_black_and_whiteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_black_and_whiteSpecified {
            get {
                return this.copy_black_and_whiteFieldSpecified;
            }
            set {
                this.copy_black_and_whiteFieldSpecified = value;
            }
        }
        
        public PERMIT_PROHIBIT_TYPE copy_single_color {
            get {
                return this.copy_single_colorField;
            }
            set {
                this.copy_single_colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_single_colorSpecified {
            get {
                return this.copy_single_colorFieldSpecified;
            }
            set {
                this.copy_single_colorFieldSpecified = value;
            }
        }
        
        public PERMIT_PROHIBIT_TYPE copy_full_color {
            get {
                return this.copy_full_colorField;
            }
            set {
                this.copy_full_colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_full_colorSpecified {
            get {
                return this.copy_full_colorFieldSpecified;
            }
            set {
                this.copy_full_colorFieldSpecified = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE send {
            get {
                return this.sendField;
            }
            set {
                this.sendField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sendSpecified {
            get {
                return this.sendFieldSpecified;
            }
            set {
                this.sendFieldSpecified = value;
            }
        }
        
        public PERMIT_PROHIBIT_TYPE fax_send {
            get {
                return this.fax_sendField;
            }
            set {
                this.fax_sendField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_sendSpecified {
            get {
                return this.fax_sendFieldSpecified;
            }
            set {
                this.fax_sendFieldSpecified = value;
            }
        }
        
        public PERMIT_PROHIBIT_TYPE storing_in_box {
            get {
                return this.storing_in_boxField;
            }
            set {
                this.storing_in_boxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storing_in_boxSpecified {
            get {
                return this.storing_in_boxFieldSpecified;
            }
            set {
                this.storing_in_boxFieldSpecified = value;
            }
        }
        
        public PERMIT_PROHIBIT_TYPE storing_in_memory {
            get {
                return this.storing_in_memoryField;
            }
            set {
                this.storing_in_memoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storing_in_memorySpecified {
            get {
                return this.storing_in_memoryFieldSpecified;
            }
            set {
                this.storing_in_memoryFieldSpecified = value;
            }
        }
        
        public DUPLEX_PERMIT_PROHIBIT_TYPE copy_print_duplex {
            get {
                return this.copy_print_duplexField;
            }
            set {
                this.copy_print_duplexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_print_duplexSpecified {
            get {
                return this.copy_print_duplexFieldSpecified;
            }
            set {
                this.copy_print_duplexFieldSpecified = value;
            }
        }
        
        public COMBINE_PERMIT_PROHIBIT_TYPE copy_print_combine {
            get {
                return this.copy_print_combineField;
            }
            set {
                this.copy_print_combineField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_print_combineSpecified {
            get {
                return this.copy_print_combineFieldSpecified;
            }
            set {
                this.copy_print_combineFieldSpecified = value;
            }
        }

        public ECOPRINT_PERMIT_PROHIBIT_TYPE copy_print_ecoprint {
            get {
                return this.copy_print_ecoprintField;
            }
            set {
                this.copy_print_ecoprintField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_print_ecoprintSpecified {
            get {
                return this.copy_print_ecoprintFieldSpecified;
            }
            set {
                this.copy_print_ecoprintFieldSpecified = value;
            }
        }
    }
}
