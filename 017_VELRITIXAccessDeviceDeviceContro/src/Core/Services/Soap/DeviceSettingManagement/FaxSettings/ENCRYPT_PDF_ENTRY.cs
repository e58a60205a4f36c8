namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class ENCRYPT_PDF_ENTRY {
        
        private ON_OFF_TYPE encrypt_modeField;
        
        private ENCRYPT_PDF_LEVEL_TYPE encrypt_levelField;

        private bool encrypt_levelFieldSpecified;
        
        private string open_passwordField;
        
        private string edit_print_passwordField;
        
        private ENCRYPT_PDF_CHANGES_ALLOWED_TYPE edit_allowedField;

        private bool edit_allowedFieldSpecified;
        
        private ENCRYPT_PDF_PRINTING_ALLOWED_TYPE print_allowedField;

        private bool print_allowedFieldSpecified;
        
        private ON_OFF_TYPE accessibilityField;

        private bool accessibilityFieldSpecified;
        
        public ON_OFF_TYPE encrypt_mode {
            get {
                return this.encrypt_modeField;
            }
            set {
                this.encrypt_modeField = value;
            }
        }
        
        public ENCRYPT_PDF_LEVEL_TYPE encrypt_level {
            get {
                return this.encrypt_levelField;
            }
            set {
                this.encrypt_levelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encrypt_levelSpecified {
            get {
                return this.encrypt_levelFieldSpecified;
            }
            set {
                this.encrypt_levelFieldSpecified = value;
            }
        }
        
        public string open_password {
            get {
                return this.open_passwordField;
            }
            set {
                this.open_passwordField = value;
            }
        }
        
        public string edit_print_password {
            get {
                return this.edit_print_passwordField;
            }
            set {
                this.edit_print_passwordField = value;
            }
        }
        
        public ENCRYPT_PDF_CHANGES_ALLOWED_TYPE edit_allowed {
            get {
                return this.edit_allowedField;
            }
            set {
                this.edit_allowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edit_allowedSpecified {
            get {
                return this.edit_allowedFieldSpecified;
            }
            set {
                this.edit_allowedFieldSpecified = value;
            }
        }
        
        public ENCRYPT_PDF_PRINTING_ALLOWED_TYPE print_allowed {
            get {
                return this.print_allowedField;
            }
            set {
                this.print_allowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_allowedSpecified {
            get {
                return this.print_allowedFieldSpecified;
            }
            set {
                this.print_allowedFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE accessibility {
            get {
                return this.accessibilityField;
            }
            set {
                this.accessibilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accessibilitySpecified {
            get {
                return this.accessibilityFieldSpecified;
            }
            set {
                this.accessibilityFieldSpecified = value;
            }
        }
    }
}
