namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class ECOPRINT_CAPABILITY_ENTRY
    {

        private ON_OFF_TYPE_CAPABILITY_ENTRY modeField;

        private ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY levelField;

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
        public ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY level
        {
            get
            {
                return this.levelField;
            }
            set
            {
                this.levelField = value;
            }
        }
    }
}
