namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class ENCRYPTION_PDF_CAPABILITY_ENTRY
    {

        private ON_OFF_TYPE_CAPABILITY_ENTRY open_password_modeField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY print_password_modeField;

        private ENCRYPTION_PDF_LEVEL_TYPE_CAPABILITY_ENTRY encryption_levelField;

        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY document_passwordField;

        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY access_passwordField;

        private ENCRYPT_PDF_PRINTING_ALLOWED_TYPE_CAPABILITY_ENTRY print_permitField;

        private ENCRYPT_PDF_CHANGES_ALLOWED_TYPE_CAPABILITY_ENTRY edit_permitField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY copy_accessibilityField;

        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY open_password_mode {
            get {
                return this.open_password_modeField;
            }
            set {
                this.open_password_modeField = value;
            }
        }

        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY print_password_mode {
            get {
                return this.print_password_modeField;
            }
            set {
                this.print_password_modeField = value;
            }
        }

        /// <remarks/>
        public ENCRYPTION_PDF_LEVEL_TYPE_CAPABILITY_ENTRY encryption_level {
            get {
                return this.encryption_levelField;
            }
            set {
                this.encryption_levelField = value;
            }
        }

        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY document_password {
            get {
                return this.document_passwordField;
            }
            set {
                this.document_passwordField = value;
            }
        }

        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY access_password {
            get {
                return this.access_passwordField;
            }
            set {
                this.access_passwordField = value;
            }
        }

        /// <remarks/>
        public ENCRYPT_PDF_PRINTING_ALLOWED_TYPE_CAPABILITY_ENTRY print_permit {
            get {
                return this.print_permitField;
            }
            set {
                this.print_permitField = value;
            }
        }

        /// <remarks/>
        public ENCRYPT_PDF_CHANGES_ALLOWED_TYPE_CAPABILITY_ENTRY edit_permit {
            get {
                return this.edit_permitField;
            }
            set {
                this.edit_permitField = value;
            }
        }

        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY copy_accessibility {
            get {
                return this.copy_accessibilityField;
            }
            set {
                this.copy_accessibilityField = value;
            }
        }
    }
}
