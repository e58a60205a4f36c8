namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    public class SHORTCUT_SETTING_PARAMETER_ENTRY {
        
        private uint idField;
        
        private int using_stringField;
        
        private uint numericalField;
        
        private string stringField;

        public uint id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        public int using_string {
            get {
                return this.using_stringField;
            }
            set {
                this.using_stringField = value;
            }
        }

        public uint numerical {
            get {
                return this.numericalField;
            }
            set {
                this.numericalField = value;
            }
        }

        public string @string {
            get {
                return this.stringField;
            }
            set {
                this.stringField = value;
            }
        }
    }
}
