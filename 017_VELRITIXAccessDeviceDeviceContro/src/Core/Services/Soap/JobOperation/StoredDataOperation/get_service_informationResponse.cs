namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation;

using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class get_service_informationResponse {
    
    private RESULT_CODE_TYPE resultField;
    
    private string informationField;
    
    private string versionField;
    
    private string release_dateField;
    
    private string model_nameField;

    public RESULT_CODE_TYPE result {
        get {
            return this.resultField;
        }
        set {
            this.resultField = value;
        }
    }
    
    public string information {
        get {
            return this.informationField;
        }
        set {
            this.informationField = value;
        }
    }
    
    public string version {
        get {
            return this.versionField;
        }
        set {
            this.versionField = value;
        }
    }
    
    public string release_date {
        get {
            return this.release_dateField;
        }
        set {
            this.release_dateField = value;
        }
    }
    
    public string model_name {
        get {
            return this.model_nameField;
        }
        set {
            this.model_nameField = value;
        }
    }
}
