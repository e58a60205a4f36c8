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
    public partial class REMOTE_MAINTENANCE_SETTING_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY remote_maintenance_modeField;
        
        private REMOTE_PANEL_USE_AUTHORITY_TYPE_CAPABILITY_ENTRY remote_panel_use_authorityField;
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY remote_maintenance_mode {
            get {
                return this.remote_maintenance_modeField;
            }
            set {
                this.remote_maintenance_modeField = value;
            }
        }
        
        public REMOTE_PANEL_USE_AUTHORITY_TYPE_CAPABILITY_ENTRY remote_panel_use_authority {
            get {
                return this.remote_panel_use_authorityField;
            }
            set {
                this.remote_panel_use_authorityField = value;
            }
        }
    }
}
