namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.ScanOperation
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public class ENCRYPT_PDF_CONFIGURATION_ENTRY
    {

        private ON_OFF_TYPE encryptionField;

        private ENCRYPT_PDF_LEVEL_TYPE encryption_levelField;

        private bool encryption_levelFieldSpecified;

        private string document_open_passwordField;

        private string document_restriction_passwordField;

        private ENCRYPT_PDF_PRINTING_ALLOWED_TYPE printing_allowedField;

        private bool printing_allowedFieldSpecified;

        private ENCRYPT_PDF_CHANGES_ALLOWED_TYPE changes_allowedField;

        private bool changes_allowedFieldSpecified;

        private ON_OFF_TYPE copying_allowedField;

        private bool copying_allowedFieldSpecified;

        /// <remarks/>
        public ON_OFF_TYPE encryption
        {
            get
            {
                return this.encryptionField;
            }
            set
            {
                this.encryptionField = value;
            }
        }

        /// <remarks/>
        public ENCRYPT_PDF_LEVEL_TYPE encryption_level
        {
            get
            {
                return this.encryption_levelField;
            }
            set
            {
                this.encryption_levelField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryption_levelSpecified
        {
            get
            {
                return this.encryption_levelFieldSpecified;
            }
            set
            {
                this.encryption_levelFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string document_open_password
        {
            get
            {
                return this.document_open_passwordField;
            }
            set
            {
                this.document_open_passwordField = value;
            }
        }

        /// <remarks/>
        public string document_restriction_password
        {
            get
            {
                return this.document_restriction_passwordField;
            }
            set
            {
                this.document_restriction_passwordField = value;
            }
        }

        /// <remarks/>
        public ENCRYPT_PDF_PRINTING_ALLOWED_TYPE printing_allowed
        {
            get
            {
                return this.printing_allowedField;
            }
            set
            {
                this.printing_allowedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool printing_allowedSpecified
        {
            get
            {
                return this.printing_allowedFieldSpecified;
            }
            set
            {
                this.printing_allowedFieldSpecified = value;
            }
        }

        /// <remarks/>
        public ENCRYPT_PDF_CHANGES_ALLOWED_TYPE changes_allowed
        {
            get
            {
                return this.changes_allowedField;
            }
            set
            {
                this.changes_allowedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool changes_allowedSpecified
        {
            get
            {
                return this.changes_allowedFieldSpecified;
            }
            set
            {
                this.changes_allowedFieldSpecified = value;
            }
        }

        /// <remarks/>
        public ON_OFF_TYPE copying_allowed
        {
            get
            {
                return this.copying_allowedField;
            }
            set
            {
                this.copying_allowedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copying_allowedSpecified
        {
            get
            {
                return this.copying_allowedFieldSpecified;
            }
            set
            {
                this.copying_allowedFieldSpecified = value;
            }
        }
    }
}
