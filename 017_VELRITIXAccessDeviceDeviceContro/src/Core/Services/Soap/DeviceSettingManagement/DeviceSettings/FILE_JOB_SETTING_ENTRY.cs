using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

[Serializable]
[GeneratedCode("xsd", "4.0.30319.17929")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class FILE_JOB_SETTING_ENTRY
{
    private FILE_FORMAT_TYPE file_formatField;

    private bool file_formatFieldSpecified;

    private int jpeg_compressionField;

    private bool jpeg_compressionFieldSpecified;

    private HIGH_COMPRESS_PDF_QUALITY_TYPE high_compression_pdfField;

    private bool high_compression_pdfFieldSpecified;

    private PDF_TYPE pdf_typeField;

    private bool pdf_typeFieldSpecified;

    private OCR_ENTRY ocrField;

    private FILE_SEPARATION_TYPE file_separationField;

    private bool file_separationFieldSpecified;

    private int file_separation_per_pageField;

    private bool file_separation_per_pageFieldSpecified;

    private DIGITAL_SIGNATURE_JOB_SETTING_ENTRY digital_signature_settingField;

    public FILE_FORMAT_TYPE file_format
    {
        get
        {
            return file_formatField;
        }
        set
        {
            file_formatField = value;
        }
    }

    [XmlIgnore]
    public bool file_formatSpecified
    {
        get
        {
            return file_formatFieldSpecified;
        }
        set
        {
            file_formatFieldSpecified = value;
        }
    }

    public int jpeg_compression
    {
        get
        {
            return jpeg_compressionField;
        }
        set
        {
            jpeg_compressionField = value;
        }
    }

    [XmlIgnore]
    public bool jpeg_compressionSpecified
    {
        get
        {
            return jpeg_compressionFieldSpecified;
        }
        set
        {
            jpeg_compressionFieldSpecified = value;
        }
    }

    public HIGH_COMPRESS_PDF_QUALITY_TYPE high_compression_pdf
    {
        get
        {
            return high_compression_pdfField;
        }
        set
        {
            high_compression_pdfField = value;
        }
    }

    [XmlIgnore]
    public bool high_compression_pdfSpecified
    {
        get
        {
            return high_compression_pdfFieldSpecified;
        }
        set
        {
            high_compression_pdfFieldSpecified = value;
        }
    }

    public PDF_TYPE pdf_type
    {
        get
        {
            return pdf_typeField;
        }
        set
        {
            pdf_typeField = value;
        }
    }

    [XmlIgnore]
    public bool pdf_typeSpecified
    {
        get
        {
            return pdf_typeFieldSpecified;
        }
        set
        {
            pdf_typeFieldSpecified = value;
        }
    }

    public OCR_ENTRY ocr
    {
        get
        {
            return ocrField;
        }
        set
        {
            ocrField = value;
        }
    }

    public FILE_SEPARATION_TYPE file_separation
    {
        get
        {
            return file_separationField;
        }
        set
        {
            file_separationField = value;
        }
    }

    [XmlIgnore]
    public bool file_separationSpecified
    {
        get
        {
            return file_separationFieldSpecified;
        }
        set
        {
            file_separationFieldSpecified = value;
        }
    }

    public int file_separation_per_page
    {
        get
        {
            return file_separation_per_pageField;
        }
        set
        {
            file_separation_per_pageField = value;
        }
    }

    [XmlIgnore]
    public bool file_separation_per_pageSpecified
    {
        get
        {
            return file_separation_per_pageFieldSpecified;
        }
        set
        {
            file_separation_per_pageFieldSpecified = value;
        }
    }

    public DIGITAL_SIGNATURE_JOB_SETTING_ENTRY digital_signature_setting
    {
        get
        {
            return digital_signature_settingField;
        }
        set
        {
            digital_signature_settingField = value;
        }
    }
}
