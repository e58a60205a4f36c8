using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class FILE_SETTING_ENTRY {
        
        private COLOR_TIFF_JPEG_TYPE color_tiff_jpegField;
        
        private bool color_tiff_jpegFieldSpecified;
        
        private SEARCHABLE_PDF_MODE_TYPE searchable_pdf_modeField;
        
        private bool searchable_pdf_modeFieldSpecified;
        
        private HIGH_COMPRESSION_PDF_MODE_TYPE high_compression_pdf_modeField;
        
        private bool high_compression_pdf_modeFieldSpecified;
        
        private DIGITAL_SIGNATURE_SETTING_ENTRY digital_signature_settingField;
        
        /// <remarks/>
        public COLOR_TIFF_JPEG_TYPE color_tiff_jpeg {
            get {
                return this.color_tiff_jpegField;
            }
            set {
                this.color_tiff_jpegField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool color_tiff_jpegSpecified {
            get {
                return this.color_tiff_jpegFieldSpecified;
            }
            set {
                this.color_tiff_jpegFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SEARCHABLE_PDF_MODE_TYPE searchable_pdf_mode {
            get {
                return this.searchable_pdf_modeField;
            }
            set {
                this.searchable_pdf_modeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool searchable_pdf_modeSpecified {
            get {
                return this.searchable_pdf_modeFieldSpecified;
            }
            set {
                this.searchable_pdf_modeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public HIGH_COMPRESSION_PDF_MODE_TYPE high_compression_pdf_mode {
            get {
                return this.high_compression_pdf_modeField;
            }
            set {
                this.high_compression_pdf_modeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool high_compression_pdf_modeSpecified {
            get {
                return this.high_compression_pdf_modeFieldSpecified;
            }
            set {
                this.high_compression_pdf_modeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public DIGITAL_SIGNATURE_SETTING_ENTRY digital_signature_setting {
            get {
                return this.digital_signature_settingField;
            }
            set {
                this.digital_signature_settingField = value;
            }
        }
    }
}
