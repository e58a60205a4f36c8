namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class SECURE_PROTOCOLS_CERTIFICATE_ENTRY {
        
        private SECURE_PROTOCOLS_HASH_TYPE[] hash_modeField;
        
        [XmlElementAttribute("hash_mode")]
        public SECURE_PROTOCOLS_HASH_TYPE[] hash_mode {
            get {
                return this.hash_modeField;
            }
            set {
                this.hash_modeField = value;
            }
        }
    }
}
