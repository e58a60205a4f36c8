namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class OUTPUT_BIN_TYPE_CAPABILITY_ENTRY
    {

        private OUTPUT_BIN_TYPE[] output_binField;

        private READ_WRITE_TYPE read_writeField;

        [System.Xml.Serialization.XmlElementAttribute("output_bin")]
        public OUTPUT_BIN_TYPE[] output_bin {
            get {
                return this.output_binField;
            }
            set {
                this.output_binField = value;
            }
        }

        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
    }
}
