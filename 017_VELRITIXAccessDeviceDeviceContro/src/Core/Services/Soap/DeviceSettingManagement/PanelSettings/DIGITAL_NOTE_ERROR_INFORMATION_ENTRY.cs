namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    public class DIGITAL_NOTE_ERROR_INFORMATION_ENTRY {
        
        private DIGITAL_NOTE_INFORMATION_ENTRY informationField;
        
        private RESULT_CODE_TYPE resultField;

        public DIGITAL_NOTE_INFORMATION_ENTRY information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }

        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
}
