namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY
    {

        private int min_valueField;

        private int max_valueField;

        private int stepField;

        private READ_WRITE_TYPE read_writeField;

        public int min_value {
            get {
                return this.min_valueField;
            }
            set {
                this.min_valueField = value;
            }
        }

        public int max_value {
            get {
                return this.max_valueField;
            }
            set {
                this.max_valueField = value;
            }
        }

        public int step {
            get {
                return this.stepField;
            }
            set {
                this.stepField = value;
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
