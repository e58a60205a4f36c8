namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation;

using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
public class ENCRYPT_PDF_LEVEL_TYPE_CAPABILITY_ENTRY {
    
    private ENCRYPT_PDF_LEVEL_TYPE[] encrypt_pdf_levelField;
    
    private READ_WRITE_TYPE read_writeField;

    [System.Xml.Serialization.XmlElementAttribute("encrypt_pdf_level")]
    public ENCRYPT_PDF_LEVEL_TYPE[] encrypt_pdf_level {
        get {
            return this.encrypt_pdf_levelField;
        }
        set {
            this.encrypt_pdf_levelField = value;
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
