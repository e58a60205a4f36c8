namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class PDF_TYPE_CAPABILITY_ENTRY
    {

        private PDF_TYPE[] pdfField;

        private READ_WRITE_TYPE read_writeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("pdf")]
        public PDF_TYPE[] pdf {
            get {
                return this.pdfField;
            }
            set {
                this.pdfField = value;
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
