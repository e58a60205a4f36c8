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
    public partial class RAM_DISK_SETTING_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY ram_disk_modeField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY ram_disk_sizeField;
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY ram_disk_mode {
            get {
                return this.ram_disk_modeField;
            }
            set {
                this.ram_disk_modeField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY ram_disk_size {
            get {
                return this.ram_disk_sizeField;
            }
            set {
                this.ram_disk_sizeField = value;
            }
        }
    }
}
