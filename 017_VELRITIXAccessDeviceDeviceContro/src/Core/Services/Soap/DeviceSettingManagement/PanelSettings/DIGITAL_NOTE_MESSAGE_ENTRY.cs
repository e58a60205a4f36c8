namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class DIGITAL_NOTE_MESSAGE_ENTRY {
        
        private string titleField;
        
        private string bodyField;
        
        private DATE_TIME_ENTRY last_updateField;

        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }

        public string body {
            get {
                return this.bodyField;
            }
            set {
                this.bodyField = value;
            }
        }

        public DATE_TIME_ENTRY last_update {
            get {
                return this.last_updateField;
            }
            set {
                this.last_updateField = value;
            }
        }
    }
}
