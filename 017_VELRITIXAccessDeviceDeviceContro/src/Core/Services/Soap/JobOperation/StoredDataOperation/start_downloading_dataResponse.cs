namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation;

using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class start_downloading_dataResponse {
    
    private RESULT_CODE_TYPE resultField;
    
    private BINARY_FILE_ENTRY dataField;

    public RESULT_CODE_TYPE result {
        get {
            return this.resultField;
        }
        set {
            this.resultField = value;
        }
    }
    
    public BINARY_FILE_ENTRY data {
        get {
            return this.dataField;
        }
        set {
            this.dataField = value;
        }
    }
}
