namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.
    DeviceSettingManagement.DeviceSettings {
        
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace=
            "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public partial class CLOUD_AGENT_INTERFACE_TYPE_CAPABILITY_ENTRY {
            
            private CLOUD_AGENT_INTERFACE_TYPE[] cloud_agent_interfaceField;
            
            private READ_WRITE_TYPE read_writeField;
            
            [System.Xml.Serialization.XmlElementAttribute("cloud_agent_interface"
                )]
            public CLOUD_AGENT_INTERFACE_TYPE[] cloud_agent_interface {
                get {
                    return this.cloud_agent_interfaceField;
                }
                set {
                    this.cloud_agent_interfaceField = value;
                }
            }
            
            public READ_WRITE_TYPE read_write {
                get {
                    return this.read_writeField;
                }
                set {
                    this.read_writeField = value;
                }
            }
        }
}
