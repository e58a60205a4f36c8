namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class FORWARD_NAME_INFORMATION_ENTRY {
        
        private int requirement_numberField;

        private bool requirement_numberFieldSpecified;
        
        private string forward_nameField;
        
        public int requirement_number {
            get {
                return this.requirement_numberField;
            }
            set {
                this.requirement_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool requirement_numberSpecified {
            get {
                return this.requirement_numberFieldSpecified;
            }
            set {
                this.requirement_numberFieldSpecified = value;
            }
        }
        
        public string forward_name {
            get {
                return this.forward_nameField;
            }
            set {
                this.forward_nameField = value;
            }
        }
    }
}
