namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class COMBINE_LAYOUT_TYPE_CAPABILITY_ENTRY
    {
        
        private COMBINE_LAYOUT_TYPE[] combine_layoutField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("combine_layout")]
        public COMBINE_LAYOUT_TYPE[] combine_layout
        {
            get
            {
                return this.combine_layoutField;
            }
            set
            {
                this.combine_layoutField = value;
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
