namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class PAPER_SIZE_TYPE_CAPABILITY_ENTRY
    {
        
        private PAPER_SIZE_TYPE[] paper_sizeField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("paper_size")]
        public PAPER_SIZE_TYPE[] paper_size
        {
            get
            {
                return this.paper_sizeField;
            }
            set
            {
                this.paper_sizeField = value;
            }
        }
        
        /// <remarks/>
        public READ_WRITE_TYPE read_write
        {
            get
            {
                return this.read_writeField;
            }
            set
            {
                this.read_writeField = value;
            }
        }
    }
}
