namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.ScanOperation
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public class VARIABLE_TYPE_STRING_CAPABILITY_ENTRY
    {

        private int min_lengthField;

        private int max_lengthField;

        /// <remarks/>
        public int min_length
        {
            get
            {
                return this.min_lengthField;
            }
            set
            {
                this.min_lengthField = value;
            }
        }

        /// <remarks/>
        public int max_length
        {
            get
            {
                return this.max_lengthField;
            }
            set
            {
                this.max_lengthField = value;
            }
        }
    }
}
