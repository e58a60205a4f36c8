namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.2556.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class SOUND_TYPE_CAPABILITY_ENTRY
    {
        private SOUND_TYPE[] soundField;

        private READ_WRITE_TYPE read_writeField;

        [System.Xml.Serialization.XmlElementAttribute("sound")]
        public SOUND_TYPE[] sound {
            get {
                return this.soundField;
            }
            set {
                this.soundField = value;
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
