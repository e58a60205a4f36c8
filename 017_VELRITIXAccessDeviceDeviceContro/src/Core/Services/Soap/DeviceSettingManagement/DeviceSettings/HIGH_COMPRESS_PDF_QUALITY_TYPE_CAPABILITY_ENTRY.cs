namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class HIGH_COMPRESS_PDF_QUALITY_TYPE_CAPABILITY_ENTRY
    {

        private HIGH_COMPRESS_PDF_QUALITY_TYPE[] high_compress_pdf_qualityField;

        private READ_WRITE_TYPE read_writeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("high_compress_pdf_quality")]
        public HIGH_COMPRESS_PDF_QUALITY_TYPE[] high_compress_pdf_quality {
            get {
                return this.high_compress_pdf_qualityField;
            }
            set {
                this.high_compress_pdf_qualityField = value;
            }
        }

        /// <remarks/>
        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
    }
}
