namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.
    DeviceSettingManagement.DeviceSettings {
        
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace=
            "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public partial class BACKUP_MODE_TYPE_CAPABILITY_ENTRY {
            
            private BACKUP_MODE_TYPE[] backup_modeField;
            
            private READ_WRITE_TYPE read_writeField;
            
            public BACKUP_MODE_TYPE[] backup_mode {
                get {
                    return this.backup_modeField;
                }
                set {
                    this.backup_modeField = value;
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
