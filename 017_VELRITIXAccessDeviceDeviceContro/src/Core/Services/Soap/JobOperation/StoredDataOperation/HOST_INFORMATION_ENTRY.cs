namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation;

using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
public class HOST_INFORMATION_ENTRY {
    
    private HOST_INFORMATION_TYPE typeField;
    
    private string dataField;

    public HOST_INFORMATION_TYPE type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }
    
    public string data {
        get {
            return this.dataField;
        }
        set {
            this.dataField = value;
        }
    }
}
