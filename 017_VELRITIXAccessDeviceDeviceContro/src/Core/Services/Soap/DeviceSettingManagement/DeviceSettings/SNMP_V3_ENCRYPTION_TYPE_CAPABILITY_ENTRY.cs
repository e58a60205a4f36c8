namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class SNMP_V3_ENCRYPTION_TYPE_CAPABILITY_ENTRY
    {
        
        private SNMP_V3_ENCRYPTION_TYPE[] snmp_v3_encryptionField;
        
        private READ_WRITE_TYPE read_writeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("snmp_v3_encryption")]
        public SNMP_V3_ENCRYPTION_TYPE[] snmp_v3_encryption
        {
            get
            {
                return this.snmp_v3_encryptionField;
            }
            set
            {
                this.snmp_v3_encryptionField = value;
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
