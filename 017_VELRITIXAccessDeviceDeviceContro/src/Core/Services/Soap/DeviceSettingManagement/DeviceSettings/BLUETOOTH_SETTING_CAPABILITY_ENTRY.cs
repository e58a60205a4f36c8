namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class BLUETOOTH_SETTING_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY bluetooth_modeField;
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY bluetooth_mode {
            get {
                return this.bluetooth_modeField;
            }
            set {
                this.bluetooth_modeField = value;
            }
        }
    }
}
