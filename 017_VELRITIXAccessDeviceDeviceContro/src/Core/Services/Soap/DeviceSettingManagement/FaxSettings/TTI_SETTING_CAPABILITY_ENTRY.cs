namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings;

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class TTI_SETTING_CAPABILITY_ENTRY {
    
    private ON_OFF_TYPE_CAPABILITY_ENTRY ttiField;
    
    private TTI_POSITION_TYPE_CAPABILITY_ENTRY tti_positionField;
    
    public ON_OFF_TYPE_CAPABILITY_ENTRY tti {
        get {
            return this.ttiField;
        }
        set {
            this.ttiField = value;
        }
    }
    
    public TTI_POSITION_TYPE_CAPABILITY_ENTRY tti_position {
        get {
            return this.tti_positionField;
        }
        set {
            this.tti_positionField = value;
        }
    }
}
