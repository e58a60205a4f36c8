namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class SCAN_ORIGINAL_AUTO_DETECT_SWITCH_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY _11_x_15Field;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY folioField;
        
        private A6_HAGAKI_TYPE_CAPABILITY_ENTRY a6_hagakiField;
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY _11_x_15 {
            get {
                return this._11_x_15Field;
            }
            set {
                this._11_x_15Field = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY folio {
            get {
                return this.folioField;
            }
            set {
                this.folioField = value;
            }
        }
        
        public A6_HAGAKI_TYPE_CAPABILITY_ENTRY a6_hagaki {
            get {
                return this.a6_hagakiField;
            }
            set {
                this.a6_hagakiField = value;
            }
        }
    }
}
