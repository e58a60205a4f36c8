namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class COMBINE_SETTING_CAPABILITY_ENTRY
    {
        
        private COMBINE_MODE_TYPE_CAPABILITY_ENTRY modeField;
        
        private COMBINE_LAYOUT_TYPE_CAPABILITY_ENTRY layoutField;
        
        private COMBINE_BORDER_LINE_TYPE_CAPABILITY_ENTRY border_lineField;
        
        /// <remarks/>
        public COMBINE_MODE_TYPE_CAPABILITY_ENTRY mode
        {
            get
            {
                return this.modeField;
            }
            set
            {
                this.modeField = value;
            }
        }
        
        /// <remarks/>
        public COMBINE_LAYOUT_TYPE_CAPABILITY_ENTRY layout
        {
            get
            {
                return this.layoutField;
            }
            set
            {
                this.layoutField = value;
            }
        }
        
        /// <remarks/>
        public COMBINE_BORDER_LINE_TYPE_CAPABILITY_ENTRY border_line
        {
            get
            {
                return this.border_lineField;
            }
            set
            {
                this.border_lineField = value;
            }
        }
    }
}
