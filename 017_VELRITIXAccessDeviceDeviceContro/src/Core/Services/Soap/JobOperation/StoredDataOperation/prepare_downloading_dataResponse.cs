namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation;

using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class prepare_downloading_dataResponse {
    
    private RESULT_CODE_TYPE resultField;
    
    private int operation_idField;
    
    private bool operation_idFieldSpecified;

    public RESULT_CODE_TYPE result {
        get {
            return this.resultField;
        }
        set {
            this.resultField = value;
        }
    }
    
    public int operation_id {
        get {
            return this.operation_idField;
        }
        set {
            this.operation_idField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool operation_idSpecified {
        get {
            return this.operation_idFieldSpecified;
        }
        set {
            this.operation_idFieldSpecified = value;
        }
    }
}
