namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.ScanOperation
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public class CUSTOM_SIZE_ENTRY
    {

        private int lengthField;

        private int widthField;

        /// <remarks/>
        public int length
        {
            get
            {
                return this.lengthField;
            }
            set
            {
                this.lengthField = value;
            }
        }

        /// <remarks/>
        public int width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }
    }
}
