namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation;

using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
public class ENCRYPT_PDF_CONFIGURATION_CAPABILITY_ENTRY {
    
    private ON_OFF_TYPE_CAPABILITY_ENTRY encryptionField;
    
    private ENCRYPT_PDF_LEVEL_TYPE_CAPABILITY_ENTRY encryption_levelField;

    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY document_open_passwordField;

    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY document_restriction_passwordField;

    private ENCRYPT_PDF_PRINTING_ALLOWED_TYPE_CAPABILITY_ENTRY printing_allowedField;

    private ENCRYPT_PDF_CHANGES_ALLOWED_TYPE_CAPABILITY_ENTRY changes_allowedField;

    private ON_OFF_TYPE_CAPABILITY_ENTRY copying_allowedField;

    public ON_OFF_TYPE_CAPABILITY_ENTRY encryption {
        get {
            return this.encryptionField;
        }
        set {
            this.encryptionField = value;
        }
    }
    
    public ENCRYPT_PDF_LEVEL_TYPE_CAPABILITY_ENTRY encryption_level {
        get {
            return this.encryption_levelField;
        }
        set {
            this.encryption_levelField = value;
        }
    }
    
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY document_open_password {
        get {
            return this.document_open_passwordField;
        }
        set {
            this.document_open_passwordField = value;
        }
    }
    
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY document_restriction_password {
        get {
            return this.document_restriction_passwordField;
        }
        set {
            this.document_restriction_passwordField = value;
        }
    }
    
    public ENCRYPT_PDF_PRINTING_ALLOWED_TYPE_CAPABILITY_ENTRY printing_allowed {
        get {
            return this.printing_allowedField;
        }
        set {
            this.printing_allowedField = value;
        }
    }
    
    public ENCRYPT_PDF_CHANGES_ALLOWED_TYPE_CAPABILITY_ENTRY changes_allowed {
        get {
            return this.changes_allowedField;
        }
        set {
            this.changes_allowedField = value;
        }
    }
    
    public ON_OFF_TYPE_CAPABILITY_ENTRY copying_allowed {
        get {
            return this.copying_allowedField;
        }
        set {
            this.copying_allowedField = value;
        }
    }
}
