namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation;

using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
public class BINARY_FILE_ENTRY {
    
    private int data_sizeField;
    
    private string file_nameField;
    
    private BINARY_DATA_TYPE binary_dataField;
    
    private FILE_TYPE file_typeField;

    public int data_size {
        get {
            return this.data_sizeField;
        }
        set {
            this.data_sizeField = value;
        }
    }
    
    public string file_name {
        get {
            return this.file_nameField;
        }
        set {
            this.file_nameField = value;
        }
    }
    
    public BINARY_DATA_TYPE binary_data {
        get {
            return this.binary_dataField;
        }
        set {
            this.binary_dataField = value;
        }
    }
    
    public FILE_TYPE file_type {
        get {
            return this.file_typeField;
        }
        set {
            this.file_typeField = value;
        }
    }
}
