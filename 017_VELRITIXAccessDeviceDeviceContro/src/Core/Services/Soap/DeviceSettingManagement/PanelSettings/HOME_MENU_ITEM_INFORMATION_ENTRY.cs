namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    public class HOME_MENU_ITEM_INFORMATION_ENTRY {
        
        private HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY[] main_functionality_areaField;
        
        private HOME_MENU_UTILITY_AREA_ITEM_ENTRY[] utility_areaField;
        
        private HOME_MENU_BACKGROUND_IMAGE_TYPE background_imageField;
        
        private bool background_imageFieldSpecified;
        
        private HOME_MENU_UTILITY_ITEM_TYPE utility_area_always_displayedField;
        
        private bool utility_area_always_displayedFieldSpecified;

        [System.Xml.Serialization.XmlArrayItemAttribute("main_functionality_area_item", IsNullable=false)]
        public HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY[] main_functionality_area {
            get {
                return this.main_functionality_areaField;
            }
            set {
                this.main_functionality_areaField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("utility_area_item", IsNullable=false)]
        public HOME_MENU_UTILITY_AREA_ITEM_ENTRY[] utility_area {
            get {
                return this.utility_areaField;
            }
            set {
                this.utility_areaField = value;
            }
        }

        public HOME_MENU_BACKGROUND_IMAGE_TYPE background_image {
            get {
                return this.background_imageField;
            }
            set {
                this.background_imageField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool background_imageSpecified {
            get {
                return this.background_imageFieldSpecified;
            }
            set {
                this.background_imageFieldSpecified = value;
            }
        }

        public HOME_MENU_UTILITY_ITEM_TYPE utility_area_always_displayed {
            get {
                return this.utility_area_always_displayedField;
            }
            set {
                this.utility_area_always_displayedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool utility_area_always_displayedSpecified {
            get {
                return this.utility_area_always_displayedFieldSpecified;
            }
            set {
                this.utility_area_always_displayedFieldSpecified = value;
            }
        }
    }
}
