namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    public class FUNCTION_KEY_ASSIGN_ITEM_INFORMATION_CAPABILITY_ENTRY {
        
        private FUNCTION_KEY_ASSIGN_ITEM_ENTRY[] function_key1Field;
        
        private FUNCTION_KEY_ASSIGN_ITEM_ENTRY[] function_key2Field;
        
        private FUNCTION_KEY_ASSIGN_ITEM_ENTRY[] function_key3Field;

        [System.Xml.Serialization.XmlElementAttribute("function_key1")]
        public FUNCTION_KEY_ASSIGN_ITEM_ENTRY[] function_key1 {
            get {
                return this.function_key1Field;
            }
            set {
                this.function_key1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("function_key2")]
        public FUNCTION_KEY_ASSIGN_ITEM_ENTRY[] function_key2 {
            get {
                return this.function_key2Field;
            }
            set {
                this.function_key2Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("function_key3")]
        public FUNCTION_KEY_ASSIGN_ITEM_ENTRY[] function_key3 {
            get {
                return this.function_key3Field;
            }
            set {
                this.function_key3Field = value;
            }
        }
    }
}
