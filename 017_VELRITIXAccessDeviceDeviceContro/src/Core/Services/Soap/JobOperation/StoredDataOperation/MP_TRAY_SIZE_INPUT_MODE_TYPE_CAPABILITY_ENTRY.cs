namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class MP_TRAY_SIZE_INPUT_MODE_TYPE_CAPABILITY_ENTRY
    {
        
        private MP_TRAY_SIZE_INPUT_MODE_TYPE[] mp_tray_size_input_modeField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("mp_tray_size_input_mode")]
        public MP_TRAY_SIZE_INPUT_MODE_TYPE[] mp_tray_size_input_mode
        {
            get
            {
                return this.mp_tray_size_input_modeField;
            }
            set
            {
                this.mp_tray_size_input_modeField = value;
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
