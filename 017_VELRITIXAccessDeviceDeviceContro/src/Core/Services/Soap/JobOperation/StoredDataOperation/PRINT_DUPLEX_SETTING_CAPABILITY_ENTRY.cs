namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class PRINT_DUPLEX_SETTING_CAPABILITY_ENTRY
    {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY modeField;
        
        private BINDING_TYPE_CAPABILITY_ENTRY finishing_bindingField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY book_original_copy_finishingField;
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY mode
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
        public BINDING_TYPE_CAPABILITY_ENTRY finishing_binding
        {
            get
            {
                return this.finishing_bindingField;
            }
            set
            {
                this.finishing_bindingField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY book_original_copy_finishing
        {
            get
            {
                return this.book_original_copy_finishingField;
            }
            set
            {
                this.book_original_copy_finishingField = value;
            }
        }
    }
}
