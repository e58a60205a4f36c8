namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    public class HOME_MENU_UTILITY_AREA_ITEM_ENTRY {
        
        private HOME_MENU_UTILITY_ITEM_TYPE item_typeField;

        public HOME_MENU_UTILITY_ITEM_TYPE item_type {
            get {
                return this.item_typeField;
            }
            set {
                this.item_typeField = value;
            }
        }
    }
}
