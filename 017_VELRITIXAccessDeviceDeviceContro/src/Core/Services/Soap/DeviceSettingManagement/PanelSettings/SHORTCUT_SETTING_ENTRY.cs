namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    public class SHORTCUT_SETTING_ENTRY {
        
        private string nameField;
        
        private SHORTCUT_SETTING_PARAMETER_ENTRY[] parameterField;
        
        private SHORTCUT_FUNCTION_TYPE functionField;
        
        private bool functionFieldSpecified;

        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("parameter")]
        public SHORTCUT_SETTING_PARAMETER_ENTRY[] parameter {
            get {
                return this.parameterField;
            }
            set {
                this.parameterField = value;
            }
        }

        public SHORTCUT_FUNCTION_TYPE function {
            get {
                return this.functionField;
            }
            set {
                this.functionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool functionSpecified {
            get {
                return this.functionFieldSpecified;
            }
            set {
                this.functionFieldSpecified = value;
            }
        }
    }
}
