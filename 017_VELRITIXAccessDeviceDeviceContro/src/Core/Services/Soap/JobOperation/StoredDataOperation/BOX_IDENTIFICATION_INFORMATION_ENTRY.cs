namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation;

using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
public class BOX_IDENTIFICATION_INFORMATION_ENTRY {
    
    private BOX_TYPE typeField;
    
    private FILE_INDICATOR_ENTRY indicatorField;
    
    private string passwordField;

    public BOX_TYPE type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }
    
    public FILE_INDICATOR_ENTRY indicator {
        get {
            return this.indicatorField;
        }
        set {
            this.indicatorField = value;
        }
    }
    
    public string password {
        get {
            return this.passwordField;
        }
        set {
            this.passwordField = value;
        }
    }
}
