using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.SerializableAttribute()]
    public class IPP_PIN_PRINT_SETTING_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY stored_data_deletion_settingField;
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY stored_data_deletion_setting {
            get {
                return this.stored_data_deletion_settingField;
            }
            set {
                this.stored_data_deletion_settingField = value;
            }
        }
    }
}
