namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class SAVE_FAX_BOX_SETTING_ENTRY {
        
        private ON_OFF_TYPE modeField;
        
        private int box_idField;

        private bool box_idFieldSpecified;
        
        public ON_OFF_TYPE mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        public int box_id {
            get {
                return this.box_idField;
            }
            set {
                this.box_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool box_idSpecified {
            get {
                return this.box_idFieldSpecified;
            }
            set {
                this.box_idFieldSpecified = value;
            }
        }
    }
}
