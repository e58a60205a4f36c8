namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.ScanOperation
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public class OCR_ENTRY
    {

        private ON_OFF_TYPE searchable_pdfField;

        private bool searchable_pdfFieldSpecified;

        private DISPLAY_LANGUAGE_TYPE ocr_languageField;

        private bool ocr_languageFieldSpecified;

        private ON_OFF_TYPE auto_adjust_rotationField;

        private bool auto_adjust_rotationFieldSpecified;

        /// <remarks/>
        public ON_OFF_TYPE searchable_pdf
        {
            get
            {
                return this.searchable_pdfField;
            }
            set
            {
                this.searchable_pdfField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool searchable_pdfSpecified
        {
            get
            {
                return this.searchable_pdfFieldSpecified;
            }
            set
            {
                this.searchable_pdfFieldSpecified = value;
            }
        }

        /// <remarks/>
        public DISPLAY_LANGUAGE_TYPE ocr_language
        {
            get
            {
                return this.ocr_languageField;
            }
            set
            {
                this.ocr_languageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ocr_languageSpecified
        {
            get
            {
                return this.ocr_languageFieldSpecified;
            }
            set
            {
                this.ocr_languageFieldSpecified = value;
            }
        }

        /// <remarks/>
        public ON_OFF_TYPE auto_adjust_rotation
        {
            get
            {
                return this.auto_adjust_rotationField;
            }
            set
            {
                this.auto_adjust_rotationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_adjust_rotationSpecified
        {
            get
            {
                return this.auto_adjust_rotationFieldSpecified;
            }
            set
            {
                this.auto_adjust_rotationFieldSpecified = value;
            }
        }
    }
}
