#pragma warning disable CS1591
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    public class COMMON_WORKFLOW_INFORMATION_ENTRY {
        
        private DISPLAY_ITEM_TYPE[] display_itemField;
        
        private DESTINATION_ENTRY metadata_destination_settingsField;

        [System.Xml.Serialization.XmlElementAttribute("display_item")]
        public DISPLAY_ITEM_TYPE[] display_item {
            get {
                return this.display_itemField;
            }
            set {
                this.display_itemField = value;
            }
        }
        
        public DESTINATION_ENTRY metadata_destination_settings {
            get {
                return this.metadata_destination_settingsField;
            }
            set {
                this.metadata_destination_settingsField = value;
            }
        }
    }
}
#pragma warning restore CS1591
