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
    public partial class CO2_EMISSION_SETTING_CAPABILITY_ENTRY {
        
        private DEFAULT_DISPLAY_SETTING_CAPABILITY_ENTRY default_display_settingField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY co2_emission_factorField;
        
        public DEFAULT_DISPLAY_SETTING_CAPABILITY_ENTRY default_display_setting {
            get {
                return this.default_display_settingField;
            }
            set {
                this.default_display_settingField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY co2_emission_factor {
            get {
                return this.co2_emission_factorField;
            }
            set {
                this.co2_emission_factorField = value;
            }
        }
    }
}
