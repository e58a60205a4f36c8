namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class FILE_SETTING_CAPABILITY_ENTRY
    {

        private FILE_FORMAT_TYPE_CAPABILITY_ENTRY file_formatField;

        private ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY jpeg_image_compression_qualityField;

        private PDF_TYPE_CAPABILITY_ENTRY pdf_typeField;

        private HIGH_COMPRESS_PDF_QUALITY_TYPE_CAPABILITY_ENTRY high_compression_pdf_qualityField;

        private ENCRYPTION_PDF_CAPABILITY_ENTRY encryption_pdfField;

        /// <remarks/>
        public FILE_FORMAT_TYPE_CAPABILITY_ENTRY file_format {
            get {
                return this.file_formatField;
            }
            set {
                this.file_formatField = value;
            }
        }

        /// <remarks/>
        public ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY jpeg_image_compression_quality {
            get {
                return this.jpeg_image_compression_qualityField;
            }
            set {
                this.jpeg_image_compression_qualityField = value;
            }
        }

        /// <remarks/>
        public PDF_TYPE_CAPABILITY_ENTRY pdf_type {
            get {
                return this.pdf_typeField;
            }
            set {
                this.pdf_typeField = value;
            }
        }

        /// <remarks/>
        public HIGH_COMPRESS_PDF_QUALITY_TYPE_CAPABILITY_ENTRY high_compression_pdf_quality {
            get {
                return this.high_compression_pdf_qualityField;
            }
            set {
                this.high_compression_pdf_qualityField = value;
            }
        }

        /// <remarks/>
        public ENCRYPTION_PDF_CAPABILITY_ENTRY encryption_pdf {
            get {
                return this.encryption_pdfField;
            }
            set {
                this.encryption_pdfField = value;
            }
        }
    }
}
