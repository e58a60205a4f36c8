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
    public partial class FW_UPDATE_SETTING_ENTRY {
        
        private PERMIT_TYPE permit_settingField;
        
        private bool permit_settingFieldSpecified;
        
        public PERMIT_TYPE permit_setting {
            get {
                return this.permit_settingField;
            }
            set {
                this.permit_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool permit_settingSpecified {
            get {
                return this.permit_settingFieldSpecified;
            }
            set {
                this.permit_settingFieldSpecified = value;
            }
        }
    }
}
