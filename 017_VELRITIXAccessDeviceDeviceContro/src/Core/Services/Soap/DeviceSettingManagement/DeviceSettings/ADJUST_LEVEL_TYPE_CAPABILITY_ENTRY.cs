namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY
    {

        private ADJUST_LEVEL_TYPE[] adjust_levelField;

        private READ_WRITE_TYPE read_writeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("adjust_level")]
        public ADJUST_LEVEL_TYPE[] adjust_level {
            get {
                return this.adjust_levelField;
            }
            set {
                this.adjust_levelField = value;
            }
        }

        /// <remarks/>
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
