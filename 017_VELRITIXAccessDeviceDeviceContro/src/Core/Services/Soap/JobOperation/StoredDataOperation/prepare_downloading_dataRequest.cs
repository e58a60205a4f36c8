namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation;

using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", IsNullable=false)]
public class prepare_downloading_dataRequest {
    
    private BOX_IDENTIFICATION_INFORMATION_ENTRY identification_informationField;
    
    private string file_nameField;
    
    private FILE_TYPE typeField;
    
    private COLOR_SELECTION_TYPE color_selectionField;
    
    private FILE_SEPARATION_TYPE file_separationField;
    
    private ENCRYPT_PDF_CONFIGURATION_ENTRY encrypt_pdfField;
    
    private PDF_TYPE pdf_typeField;

    private bool pdf_typeFieldSpecified;

    private BATES_STAMP_ENTRY bates_stampField;

    private int image_compress_levelField;

    private bool image_compress_levelFieldSpecified;

    private HIGH_COMPRESS_PDF_QUALITY_TYPE high_compression_pdf_qualityField;

    private bool high_compression_pdf_qualityFieldSpecified;
    
    private HOST_INFORMATION_ENTRY host_informationField;

    private int file_separation_per_pageField;

    private bool file_separation_per_pageFieldSpecified;

    public BOX_IDENTIFICATION_INFORMATION_ENTRY identification_information {
        get {
            return this.identification_informationField;
        }
        set {
            this.identification_informationField = value;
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
    
    public FILE_TYPE type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }
    
    public COLOR_SELECTION_TYPE color_selection {
        get {
            return this.color_selectionField;
        }
        set {
            this.color_selectionField = value;
        }
    }
    
    public FILE_SEPARATION_TYPE file_separation {
        get {
            return this.file_separationField;
        }
        set {
            this.file_separationField = value;
        }
    }
    
    public ENCRYPT_PDF_CONFIGURATION_ENTRY encrypt_pdf {
        get {
            return this.encrypt_pdfField;
        }
        set {
            this.encrypt_pdfField = value;
        }
    }
    
    public PDF_TYPE pdf_type {
        get {
            return this.pdf_typeField;
        }
        set {
            this.pdf_typeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool pdf_typeSpecified {
        get {
            return this.pdf_typeFieldSpecified;
        }
        set {
            this.pdf_typeFieldSpecified = value;
        }
    }
    
    public BATES_STAMP_ENTRY bates_stamp {
        get {
            return this.bates_stampField;
        }
        set {
            this.bates_stampField = value;
        }
    }
    
    public int image_compress_level {
        get {
            return this.image_compress_levelField;
        }
        set {
            this.image_compress_levelField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool image_compress_levelSpecified {
        get {
            return this.image_compress_levelFieldSpecified;
        }
        set {
            this.image_compress_levelFieldSpecified = value;
        }
    }
    
    public HIGH_COMPRESS_PDF_QUALITY_TYPE high_compression_pdf_quality {
        get {
            return this.high_compression_pdf_qualityField;
        }
        set {
            this.high_compression_pdf_qualityField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool high_compression_pdf_qualitySpecified {
        get {
            return this.high_compression_pdf_qualityFieldSpecified;
        }
        set {
            this.high_compression_pdf_qualityFieldSpecified = value;
        }
    }
    
    public HOST_INFORMATION_ENTRY host_information {
        get {
            return this.host_informationField;
        }
        set {
            this.host_informationField = value;
        }
    }
    
    public int file_separation_per_page {
        get {
            return this.file_separation_per_pageField;
        }
        set {
            this.file_separation_per_pageField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool file_separation_per_pageSpecified {
        get {
            return this.file_separation_per_pageFieldSpecified;
        }
        set {
            this.file_separation_per_pageFieldSpecified = value;
        }
    }
}
