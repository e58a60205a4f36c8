namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class SECURE_PROTOCOLS_HASH_TYPE_CAPABILITY_ENTRY
    {
        
        private SECURE_PROTOCOLS_HASH_TYPE[] secure_protocols_hashField;
        
        private READ_WRITE_TYPE read_writeField;
        
        private int max_occurrenceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("secure_protocols_hash")]
        public SECURE_PROTOCOLS_HASH_TYPE[] secure_protocols_hash
        {
            get
            {
                return this.secure_protocols_hashField;
            }
            set
            {
                this.secure_protocols_hashField = value;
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
        
        /// <remarks/>
        public int max_occurrence
        {
            get
            {
                return this.max_occurrenceField;
            }
            set
            {
                this.max_occurrenceField = value;
            }
        }
    }
}
