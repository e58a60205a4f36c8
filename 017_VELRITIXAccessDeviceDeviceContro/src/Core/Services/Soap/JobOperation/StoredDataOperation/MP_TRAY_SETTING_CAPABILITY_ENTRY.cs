namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class MP_TRAY_SETTING_CAPABILITY_ENTRY
    {
        
        private MP_TRAY_SIZE_INPUT_MODE_TYPE_CAPABILITY_ENTRY size_input_modeField;
        
        private PAPER_SIZE_TYPE_CAPABILITY_ENTRY paper_sizeField;
        
        private PAPER_DIRECTION_TYPE_CAPABILITY_ENTRY paper_orientationField;
        
        private CUSTOM_SIZE_CAPABILITY_ENTRY custom_sizeField;
        
        private MEDIA_TYPE_CAPABILITY_ENTRY media_typeField;
        
        /// <remarks/>
        public MP_TRAY_SIZE_INPUT_MODE_TYPE_CAPABILITY_ENTRY size_input_mode
        {
            get
            {
                return this.size_input_modeField;
            }
            set
            {
                this.size_input_modeField = value;
            }
        }
        
        /// <remarks/>
        public PAPER_SIZE_TYPE_CAPABILITY_ENTRY paper_size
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
        public PAPER_DIRECTION_TYPE_CAPABILITY_ENTRY paper_orientation
        {
            get
            {
                return this.paper_orientationField;
            }
            set
            {
                this.paper_orientationField = value;
            }
        }
        
        /// <remarks/>
        public CUSTOM_SIZE_CAPABILITY_ENTRY custom_size
        {
            get
            {
                return this.custom_sizeField;
            }
            set
            {
                this.custom_sizeField = value;
            }
        }
        
        /// <remarks/>
        public MEDIA_TYPE_CAPABILITY_ENTRY media_type
        {
            get
            {
                return this.media_typeField;
            }
            set
            {
                this.media_typeField = value;
            }
        }
    }
}
