namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class PRINT_SETTING_ENTRY
    {

        private ON_OFF_TYPE modeField;

        private int copiesField;

        private bool copiesFieldSpecified;

        public ON_OFF_TYPE mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }

        public int copies {
            get {
                return this.copiesField;
            }
            set {
                this.copiesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copiesSpecified {
            get {
                return this.copiesFieldSpecified;
            }
            set {
                this.copiesFieldSpecified = value;
            }
        }
    }
}
