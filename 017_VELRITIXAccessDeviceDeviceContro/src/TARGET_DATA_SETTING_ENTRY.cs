namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.
    DeviceSettingManagement.DeviceSettings {
        
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace=
            "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public partial class TARGET_DATA_SETTING_ENTRY {
            
            private BACKUP_SELECTION_METHOD_TYPE selection_methodField;
            
            private bool selection_methodFieldSpecified;
            
            private BACKUP_TARGET_DATA_ENTRY backup_target_dataField;
            
            public BACKUP_SELECTION_METHOD_TYPE selection_method {
                get {
                    return this.selection_methodField;
                }
                set {
                    this.selection_methodField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool selection_methodSpecified {
                get {
                    return this.selection_methodFieldSpecified;
                }
                set {
                    this.selection_methodFieldSpecified = value;
                }
            }
            
            public BACKUP_TARGET_DATA_ENTRY backup_target_data {
                get {
                    return this.backup_target_dataField;
                }
                set {
                    this.backup_target_dataField = value;
                }
            }
        }
}
