namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class PRINT_DUPLEX_SETTING_ENTRY {
        
        private PRINT_MODE_TYPE modeField;
        private bool modeFieldSpecified;
        
        private DUPLEX_BINDING_TYPE finishing_bindingField;
        private bool finishing_bindingFieldSpecified;
        
        private FINISHING_BINDING_TYPE finishing_binding_for_booklet_originalField;
        private bool finishing_binding_for_booklet_originalFieldSpecified;
        
        public PRINT_MODE_TYPE mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified {
            get {
                return this.modeFieldSpecified;
            }
            set {
                this.modeFieldSpecified = value;
            }
        }
        
        public DUPLEX_BINDING_TYPE finishing_binding {
            get {
                return this.finishing_bindingField;
            }
            set {
                this.finishing_bindingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool finishing_bindingSpecified {
            get {
                return this.finishing_bindingFieldSpecified;
            }
            set {
                this.finishing_bindingFieldSpecified = value;
            }
        }
        
        public FINISHING_BINDING_TYPE finishing_binding_for_booklet_original {
            get {
                return this.finishing_binding_for_booklet_originalField;
            }
            set {
                this.finishing_binding_for_booklet_originalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool finishing_binding_for_booklet_originalSpecified {
            get {
                return this.finishing_binding_for_booklet_originalFieldSpecified;
            }
            set {
                this.finishing_binding_for_booklet_originalFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class COLOR_BALANCE_ENTRY {
        
        private int cyanField;
        private bool cyanFieldSpecified;
        
        private int magentaField;
        private bool magentaFieldSpecified;
        
        private int yellowField;
        private bool yellowFieldSpecified;
        
        private int blackField;
        private bool blackFieldSpecified;
        
        private int cyan_high_densityField;
        private bool cyan_high_densityFieldSpecified;
        
        private int cyan_medium_densityField;
        private bool cyan_medium_densityFieldSpecified;
        
        private int cyan_low_densityField;
        private bool cyan_low_densityFieldSpecified;
        
        private int magenta_high_densityField;
        private bool magenta_high_densityFieldSpecified;
        
        private int magenta_medium_densityField;
        private bool magenta_medium_densityFieldSpecified;
        
        private int magenta_low_densityField;
        private bool magenta_low_densityFieldSpecified;
        
        private int yellow_high_densityField;
        private bool yellow_high_densityFieldSpecified;
        
        private int yellow_medium_densityField;
        private bool yellow_medium_densityFieldSpecified;
        
        private int yellow_low_densityField;
        private bool yellow_low_densityFieldSpecified;
        
        private int black_high_densityField;
        private bool black_high_densityFieldSpecified;
        
        private int black_medium_densityField;
        private bool black_medium_densityFieldSpecified;
        
        private int black_low_densityField;
        private bool black_low_densityFieldSpecified;
        
        public int cyan {
            get {
                return this.cyanField;
            }
            set {
                this.cyanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cyanSpecified {
            get {
                return this.cyanFieldSpecified;
            }
            set {
                this.cyanFieldSpecified = value;
            }
        }
        
        public int magenta {
            get {
                return this.magentaField;
            }
            set {
                this.magentaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool magentaSpecified {
            get {
                return this.magentaFieldSpecified;
            }
            set {
                this.magentaFieldSpecified = value;
            }
        }
        
        public int yellow {
            get {
                return this.yellowField;
            }
            set {
                this.yellowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yellowSpecified {
            get {
                return this.yellowFieldSpecified;
            }
            set {
                this.yellowFieldSpecified = value;
            }
        }
        
        public int black {
            get {
                return this.blackField;
            }
            set {
                this.blackField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blackSpecified {
            get {
                return this.blackFieldSpecified;
            }
            set {
                this.blackFieldSpecified = value;
            }
        }
        
        public int cyan_high_density {
            get {
                return this.cyan_high_densityField;
            }
            set {
                this.cyan_high_densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cyan_high_densitySpecified {
            get {
                return this.cyan_high_densityFieldSpecified;
            }
            set {
                this.cyan_high_densityFieldSpecified = value;
            }
        }
        
        public int cyan_medium_density {
            get {
                return this.cyan_medium_densityField;
            }
            set {
                this.cyan_medium_densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cyan_medium_densitySpecified {
            get {
                return this.cyan_medium_densityFieldSpecified;
            }
            set {
                this.cyan_medium_densityFieldSpecified = value;
            }
        }
        
        public int cyan_low_density {
            get {
                return this.cyan_low_densityField;
            }
            set {
                this.cyan_low_densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cyan_low_densitySpecified {
            get {
                return this.cyan_low_densityFieldSpecified;
            }
            set {
                this.cyan_low_densityFieldSpecified = value;
            }
        }
        
        public int magenta_high_density {
            get {
                return this.magenta_high_densityField;
            }
            set {
                this.magenta_high_densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool magenta_high_densitySpecified {
            get {
                return this.magenta_high_densityFieldSpecified;
            }
            set {
                this.magenta_high_densityFieldSpecified = value;
            }
        }
        
        public int magenta_medium_density {
            get {
                return this.magenta_medium_densityField;
            }
            set {
                this.magenta_medium_densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool magenta_medium_densitySpecified {
            get {
                return this.magenta_medium_densityFieldSpecified;
            }
            set {
                this.magenta_medium_densityFieldSpecified = value;
            }
        }
        
        public int magenta_low_density {
            get {
                return this.magenta_low_densityField;
            }
            set {
                this.magenta_low_densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool magenta_low_densitySpecified {
            get {
                return this.magenta_low_densityFieldSpecified;
            }
            set {
                this.magenta_low_densityFieldSpecified = value;
            }
        }
        
        public int yellow_high_density {
            get {
                return this.yellow_high_densityField;
            }
            set {
                this.yellow_high_densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yellow_high_densitySpecified {
            get {
                return this.yellow_high_densityFieldSpecified;
            }
            set {
                this.yellow_high_densityFieldSpecified = value;
            }
        }
        
        public int yellow_medium_density {
            get {
                return this.yellow_medium_densityField;
            }
            set {
                this.yellow_medium_densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yellow_medium_densitySpecified {
            get {
                return this.yellow_medium_densityFieldSpecified;
            }
            set {
                this.yellow_medium_densityFieldSpecified = value;
            }
        }
        
        public int yellow_low_density {
            get {
                return this.yellow_low_densityField;
            }
            set {
                this.yellow_low_densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yellow_low_densitySpecified {
            get {
                return this.yellow_low_densityFieldSpecified;
            }
            set {
                this.yellow_low_densityFieldSpecified = value;
            }
        }
        
        public int black_high_density {
            get {
                return this.black_high_densityField;
            }
            set {
                this.black_high_densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool black_high_densitySpecified {
            get {
                return this.black_high_densityFieldSpecified;
            }
            set {
                this.black_high_densityFieldSpecified = value;
            }
        }
        
        public int black_medium_density {
            get {
                return this.black_medium_densityField;
            }
            set {
                this.black_medium_densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool black_medium_densitySpecified {
            get {
                return this.black_medium_densityFieldSpecified;
            }
            set {
                this.black_medium_densityFieldSpecified = value;
            }
        }
        
        public int black_low_density {
            get {
                return this.black_low_densityField;
            }
            set {
                this.black_low_densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool black_low_densitySpecified {
            get {
                return this.black_low_densityFieldSpecified;
            }
            set {
                this.black_low_densityFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class LAYOUT_SETTING_ENTRY {
        
        private _2_IN_1_LAYOUT_TYPE _2in_1_layoutField;
        private bool _2in_1_layoutFieldSpecified;
        
        private _4_IN_1_LAYOUT_TYPE _4in_1_layoutField;
        private bool _4in_1_layoutFieldSpecified;
        
        private BOUNDARY_LINE_TYPE boundary_lineField;
        private bool boundary_lineFieldSpecified;
        
        public _2_IN_1_LAYOUT_TYPE _2in_1_layout {
            get {
                return this._2in_1_layoutField;
            }
            set {
                this._2in_1_layoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool _2in_1_layoutSpecified {
            get {
                return this._2in_1_layoutFieldSpecified;
            }
            set {
                this._2in_1_layoutFieldSpecified = value;
            }
        }
        
        public _4_IN_1_LAYOUT_TYPE _4in_1_layout {
            get {
                return this._4in_1_layoutField;
            }
            set {
                this._4in_1_layoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool _4in_1_layoutSpecified {
            get {
                return this._4in_1_layoutFieldSpecified;
            }
            set {
                this._4in_1_layoutFieldSpecified = value;
            }
        }
        
        public BOUNDARY_LINE_TYPE boundary_line {
            get {
                return this.boundary_lineField;
            }
            set {
                this.boundary_lineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool boundary_lineSpecified {
            get {
                return this.boundary_lineFieldSpecified;
            }
            set {
                this.boundary_lineFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class BINDING_MARGIN_ENTRY {
        
        private int binding_margin_right_and_left_mmField;
        private bool binding_margin_right_and_left_mmFieldSpecified;
        
        private int binding_margin_top_and_bottom_mmField;
        private bool binding_margin_top_and_bottom_mmFieldSpecified;
        
        public int binding_margin_right_and_left_mm {
            get {
                return this.binding_margin_right_and_left_mmField;
            }
            set {
                this.binding_margin_right_and_left_mmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool binding_margin_right_and_left_mmSpecified {
            get {
                return this.binding_margin_right_and_left_mmFieldSpecified;
            }
            set {
                this.binding_margin_right_and_left_mmFieldSpecified = value;
            }
        }
        
        public int binding_margin_top_and_bottom_mm {
            get {
                return this.binding_margin_top_and_bottom_mmField;
            }
            set {
                this.binding_margin_top_and_bottom_mmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool binding_margin_top_and_bottom_mmSpecified {
            get {
                return this.binding_margin_top_and_bottom_mmFieldSpecified;
            }
            set {
                this.binding_margin_top_and_bottom_mmFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class PRINT_JOB_SETTING_ENTRY {
        
        private BINDING_MARGIN_ENTRY binding_marginField;
        
        private LAYOUT_SETTING_ENTRY layout_settingField;
        
        private JPEG_PRINTING_TYPE jpeg_printingField;
        private bool jpeg_printingFieldSpecified;
        
        private ON_OFF_TYPE xps_print_rangeField;
        private bool xps_print_rangeFieldSpecified;
        
        private PAPER_EJECT_ENTRY paper_outputField;
        
        private ECOPRINT_ENTRY ecoprintField;
        
        private COLOR_BALANCE_ENTRY color_balanceField;
        
        private PRINT_DUPLEX_SETTING_ENTRY print_duplex_settingField;
        
        public BINDING_MARGIN_ENTRY binding_margin {
            get {
                return this.binding_marginField;
            }
            set {
                this.binding_marginField = value;
            }
        }
        
        public LAYOUT_SETTING_ENTRY layout_setting {
            get {
                return this.layout_settingField;
            }
            set {
                this.layout_settingField = value;
            }
        }
        
        public JPEG_PRINTING_TYPE jpeg_printing {
            get {
                return this.jpeg_printingField;
            }
            set {
                this.jpeg_printingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool jpeg_printingSpecified {
            get {
                return this.jpeg_printingFieldSpecified;
            }
            set {
                this.jpeg_printingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE xps_print_range {
            get {
                return this.xps_print_rangeField;
            }
            set {
                this.xps_print_rangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool xps_print_rangeSpecified {
            get {
                return this.xps_print_rangeFieldSpecified;
            }
            set {
                this.xps_print_rangeFieldSpecified = value;
            }
        }
        
        public PAPER_EJECT_ENTRY paper_output {
            get {
                return this.paper_outputField;
            }
            set {
                this.paper_outputField = value;
            }
        }
        
        public ECOPRINT_ENTRY ecoprint {
            get {
                return this.ecoprintField;
            }
            set {
                this.ecoprintField = value;
            }
        }
        
        public COLOR_BALANCE_ENTRY color_balance {
            get {
                return this.color_balanceField;
            }
            set {
                this.color_balanceField = value;
            }
        }
        
        public PRINT_DUPLEX_SETTING_ENTRY print_duplex_setting {
            get {
                return this.print_duplex_settingField;
            }
            set {
                this.print_duplex_settingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class PAPER_EJECT_ENTRY {
        
        private OUTPUT_BIN_TYPE output_binField;
        private bool output_binFieldSpecified;
        
        private OUTPUT_FACE_TYPE output_faceField;
        private bool output_faceFieldSpecified;
        
        public OUTPUT_BIN_TYPE output_bin {
            get {
                return this.output_binField;
            }
            set {
                this.output_binField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool output_binSpecified {
            get {
                return this.output_binFieldSpecified;
            }
            set {
                this.output_binFieldSpecified = value;
            }
        }
        
        public OUTPUT_FACE_TYPE output_face {
            get {
                return this.output_faceField;
            }
            set {
                this.output_faceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool output_faceSpecified {
            get {
                return this.output_faceFieldSpecified;
            }
            set {
                this.output_faceFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class ECOPRINT_ENTRY {
        
        private ON_OFF_TYPE modeField;
        private bool modeFieldSpecified;
        
        private ADJUST_LEVEL_TYPE levelField;
        private bool levelFieldSpecified;
        
        public ON_OFF_TYPE mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified {
            get {
                return this.modeFieldSpecified;
            }
            set {
                this.modeFieldSpecified = value;
            }
        }
        
        public ADJUST_LEVEL_TYPE level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool levelSpecified {
            get {
                return this.levelFieldSpecified;
            }
            set {
                this.levelFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class IMAGE_DETECT_DETECTION_SETTING_ENTRY {
        
        private NOTIFICATOIN_TYPE notifyField;
        private bool notifyFieldSpecified;
        
        private ON_OFF_TYPE detect_folded_paperField;
        private bool detect_folded_paperFieldSpecified;
        
        private ON_OFF_TYPE detection_by_size_of_folded_partField;
        private bool detection_by_size_of_folded_partFieldSpecified;
        
        private ON_OFF_TYPE tag_detectionField;
        private bool tag_detectionFieldSpecified;
        
        public NOTIFICATOIN_TYPE notify {
            get {
                return this.notifyField;
            }
            set {
                this.notifyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool notifySpecified {
            get {
                return this.notifyFieldSpecified;
            }
            set {
                this.notifyFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE detect_folded_paper {
            get {
                return this.detect_folded_paperField;
            }
            set {
                this.detect_folded_paperField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool detect_folded_paperSpecified {
            get {
                return this.detect_folded_paperFieldSpecified;
            }
            set {
                this.detect_folded_paperFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE detection_by_size_of_folded_part {
            get {
                return this.detection_by_size_of_folded_partField;
            }
            set {
                this.detection_by_size_of_folded_partField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool detection_by_size_of_folded_partSpecified {
            get {
                return this.detection_by_size_of_folded_partFieldSpecified;
            }
            set {
                this.detection_by_size_of_folded_partFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE tag_detection {
            get {
                return this.tag_detectionField;
            }
            set {
                this.tag_detectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tag_detectionSpecified {
            get {
                return this.tag_detectionFieldSpecified;
            }
            set {
                this.tag_detectionFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class BORDER_ERASE_ENTRY {
        
        private int sheet_border_erase_mmField;
        private bool sheet_border_erase_mmFieldSpecified;
        
        private int book_border_erase_mmField;
        private bool book_border_erase_mmFieldSpecified;
        
        public int sheet_border_erase_mm {
            get {
                return this.sheet_border_erase_mmField;
            }
            set {
                this.sheet_border_erase_mmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sheet_border_erase_mmSpecified {
            get {
                return this.sheet_border_erase_mmFieldSpecified;
            }
            set {
                this.sheet_border_erase_mmFieldSpecified = value;
            }
        }
        
        public int book_border_erase_mm {
            get {
                return this.book_border_erase_mmField;
            }
            set {
                this.book_border_erase_mmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool book_border_erase_mmSpecified {
            get {
                return this.book_border_erase_mmFieldSpecified;
            }
            set {
                this.book_border_erase_mmFieldSpecified = value;
            }
        }
    }
}
