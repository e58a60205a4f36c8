namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class DEFAULT_DISPLAY_SETTING_CAPABILITY_ENTRY {
        
        private CO2_DISPAY_INFO_TYPE_CAPABILITY_ENTRY display_informationField;
        
        private CO2_ACCUMULATION_TYPE_CAPABILITY_ENTRY cumulative_unitField;
        
        public CO2_DISPAY_INFO_TYPE_CAPABILITY_ENTRY display_information {
            get {
                return this.display_informationField;
            }
            set {
                this.display_informationField = value;
            }
        }
        
        public CO2_ACCUMULATION_TYPE_CAPABILITY_ENTRY cumulative_unit {
            get {
                return this.cumulative_unitField;
            }
            set {
                this.cumulative_unitField = value;
            }
        }
    }
}
