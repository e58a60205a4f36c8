using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class OCR_ENTRY
    {
        private ON_OFF_TYPE searchable_pdfField;

        private bool searchable_pdfFieldSpecified;

        private DISPLAY_LANGUAGE_TYPE ocr_languageField;

        private bool ocr_languageFieldSpecified;

        private ON_OFF_TYPE auto_adjust_rotationField;

        private bool auto_adjust_rotationFieldSpecified;

        private OOXML_IMAGE_MODE_TYPE ooxml_image_modeField;

        private bool ooxml_image_modeFieldSpecified;

        public ON_OFF_TYPE searchable_pdf
        {
            get
            {
                return searchable_pdfField;
            }
            set
            {
                searchable_pdfField = value;
            }
        }

        [XmlIgnore]
        public bool searchable_pdfSpecified
        {
            get
            {
                return searchable_pdfFieldSpecified;
            }
            set
            {
                searchable_pdfFieldSpecified = value;
            }
        }

        public DISPLAY_LANGUAGE_TYPE ocr_language
        {
            get
            {
                return ocr_languageField;
            }
            set
            {
                ocr_languageField = value;
            }
        }

        [XmlIgnore]
        public bool ocr_languageSpecified
        {
            get
            {
                return ocr_languageFieldSpecified;
            }
            set
            {
                ocr_languageFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE auto_adjust_rotation
        {
            get
            {
                return auto_adjust_rotationField;
            }
            set
            {
                auto_adjust_rotationField = value;
            }
        }

        [XmlIgnore]
        public bool auto_adjust_rotationSpecified
        {
            get
            {
                return auto_adjust_rotationFieldSpecified;
            }
            set
            {
                auto_adjust_rotationFieldSpecified = value;
            }
        }

        public OOXML_IMAGE_MODE_TYPE ooxml_image_mode
        {
            get
            {
                return ooxml_image_modeField;
            }
            set
            {
                ooxml_image_modeField = value;
            }
        }

        [XmlIgnore]
        public bool ooxml_image_modeSpecified
        {
            get
            {
                return ooxml_image_modeFieldSpecified;
            }
            set
            {
                ooxml_image_modeFieldSpecified = value;
            }
        }
    }
}
