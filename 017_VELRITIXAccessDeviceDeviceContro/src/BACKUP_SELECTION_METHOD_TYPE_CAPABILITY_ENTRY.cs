namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.
    DeviceSettingManagement.DeviceSettings {
        
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace=
            "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public partial class BACKUP_SELECTION_METHOD_TYPE_CAPABILITY_ENTRY {
            
            private BACKUP_SELECTION_METHOD_TYPE[] backup_selection_methodField;
            
            private READ_WRITE_TYPE read_writeField;
            
            public BACKUP_SELECTION_METHOD_TYPE[] backup_selection_method {
                get {
                    return this.backup_selection_methodField;
                }
                set {
                    this.backup_selection_methodField = value;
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
