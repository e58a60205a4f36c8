namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class PRINTER_PAGE_SET_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY copiesField;
        
        private ZOOM_OUT_TYPE_CAPABILITY_ENTRY zoom_outField;
        
        private ORIENTATION_TYPE_CAPABILITY_ENTRY orientationField;
        
        private LINE_FEED_ACTION_TYPE_CAPABILITY_ENTRY line_feed_actionField;
        
        private CARRIAGE_RETURN_TYPE_CAPABILITY_ENTRY carriage_return_actionField;
        
        private PAPER_EJECT_CAPABILITY_ENTRY printer_outputField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY wide_a4Field;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY paper_feed_fixed_size_type_errorField;
        
        private PRINT_QUALITY_CAPABILITY_ENTRY print_qualityField;
        
        private PAPER_CAPABILITY_ENTRY paperField;
        
        private COLOR_PRINT_CAPABILITY_ENTRY color_printField;
        
        private MP_TRAY_FEED_BEHAVIOR_TYPE_CAPABILITY_ENTRY mp_tray_feed_actionField;
        
        private ZOOM_OUT_OUTPUT_PAPER_SIZE_TYPE_CAPABILITY_ENTRY zoom_out_output_paper_sizeField;
        
        private FEEDER_SELECTION_MODE_TYPE_CAPABILITY_ENTRY feeder_selection_modeField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY auto_feeder_switching_modeField;
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY copies {
            get {
                return this.copiesField;
            }
            set {
                this.copiesField = value;
            }
        }
        
        public ZOOM_OUT_TYPE_CAPABILITY_ENTRY zoom_out {
            get {
                return this.zoom_outField;
            }
            set {
                this.zoom_outField = value;
            }
        }
        
        public ORIENTATION_TYPE_CAPABILITY_ENTRY orientation {
            get {
                return this.orientationField;
            }
            set {
                this.orientationField = value;
            }
        }
        
        public LINE_FEED_ACTION_TYPE_CAPABILITY_ENTRY line_feed_action {
            get {
                return this.line_feed_actionField;
            }
            set {
                this.line_feed_actionField = value;
            }
        }
        
        public CARRIAGE_RETURN_TYPE_CAPABILITY_ENTRY carriage_return_action {
            get {
                return this.carriage_return_actionField;
            }
            set {
                this.carriage_return_actionField = value;
            }
        }
        
        public PAPER_EJECT_CAPABILITY_ENTRY printer_output {
            get {
                return this.printer_outputField;
            }
            set {
                this.printer_outputField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY wide_a4 {
            get {
                return this.wide_a4Field;
            }
            set {
                this.wide_a4Field = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY paper_feed_fixed_size_type_error {
            get {
                return this.paper_feed_fixed_size_type_errorField;
            }
            set {
                this.paper_feed_fixed_size_type_errorField = value;
            }
        }
        
        public PRINT_QUALITY_CAPABILITY_ENTRY print_quality {
            get {
                return this.print_qualityField;
            }
            set {
                this.print_qualityField = value;
            }
        }
        
        public PAPER_CAPABILITY_ENTRY paper {
            get {
                return this.paperField;
            }
            set {
                this.paperField = value;
            }
        }
        
        public COLOR_PRINT_CAPABILITY_ENTRY color_print {
            get {
                return this.color_printField;
            }
            set {
                this.color_printField = value;
            }
        }
        
        public MP_TRAY_FEED_BEHAVIOR_TYPE_CAPABILITY_ENTRY mp_tray_feed_action {
            get {
                return this.mp_tray_feed_actionField;
            }
            set {
                this.mp_tray_feed_actionField = value;
            }
        }
        
        public ZOOM_OUT_OUTPUT_PAPER_SIZE_TYPE_CAPABILITY_ENTRY zoom_out_output_paper_size {
            get {
                return this.zoom_out_output_paper_sizeField;
            }
            set {
                this.zoom_out_output_paper_sizeField = value;
            }
        }
        
        public FEEDER_SELECTION_MODE_TYPE_CAPABILITY_ENTRY feeder_selection_mode {
            get {
                return this.feeder_selection_modeField;
            }
            set {
                this.feeder_selection_modeField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY auto_feeder_switching_mode {
            get {
                return this.auto_feeder_switching_modeField;
            }
            set {
                this.auto_feeder_switching_modeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class PAPER_SIZE_TYPE_CAPABILITY_ENTRY {
        
        private PAPER_SIZE_TYPE[] paper_sizeField;
        
        private READ_WRITE_TYPE read_writeField;
        
        [System.Xml.Serialization.XmlElementAttribute("paper_size")]
        public PAPER_SIZE_TYPE[] paper_size {
            get {
                return this.paper_sizeField;
            }
            set {
                this.paper_sizeField = value;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class PEN_COLOR_TYPE_CAPABILITY_ENTRY {
        
        private PEN_COLOR_TYPE[] pen_colorField;
        
        private READ_WRITE_TYPE read_writeField;
        
        [System.Xml.Serialization.XmlElementAttribute("pen_color")]
        public PEN_COLOR_TYPE[] pen_color {
            get {
                return this.pen_colorField;
            }
            set {
                this.pen_colorField = value;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class PEN_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY widthField;
        
        private PEN_COLOR_TYPE_CAPABILITY_ENTRY colorField;
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        public PEN_COLOR_TYPE_CAPABILITY_ENTRY color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class KC_GL_CAPABILITY_ENTRY {
        
        private PEN_CAPABILITY_ENTRY pen1_settingField;
        
        private PEN_CAPABILITY_ENTRY pen2_settingField;
        
        private PEN_CAPABILITY_ENTRY pen3_settingField;
        
        private PEN_CAPABILITY_ENTRY pen4_settingField;
        
        private PEN_CAPABILITY_ENTRY pen5_settingField;
        
        private PEN_CAPABILITY_ENTRY pen6_settingField;
        
        private PEN_CAPABILITY_ENTRY pen7_settingField;
        
        private PEN_CAPABILITY_ENTRY pen8_settingField;
        
        private PAPER_SIZE_TYPE_CAPABILITY_ENTRY paper_sizeField;
        
        public PEN_CAPABILITY_ENTRY pen1_setting {
            get {
                return this.pen1_settingField;
            }
            set {
                this.pen1_settingField = value;
            }
        }
        
        public PEN_CAPABILITY_ENTRY pen2_setting {
            get {
                return this.pen2_settingField;
            }
            set {
                this.pen2_settingField = value;
            }
        }
        
        public PEN_CAPABILITY_ENTRY pen3_setting {
            get {
                return this.pen3_settingField;
            }
            set {
                this.pen3_settingField = value;
            }
        }
        
        public PEN_CAPABILITY_ENTRY pen4_setting {
            get {
                return this.pen4_settingField;
            }
            set {
                this.pen4_settingField = value;
            }
        }
        
        public PEN_CAPABILITY_ENTRY pen5_setting {
            get {
                return this.pen5_settingField;
            }
            set {
                this.pen5_settingField = value;
            }
        }
        
        public PEN_CAPABILITY_ENTRY pen6_setting {
            get {
                return this.pen6_settingField;
            }
            set {
                this.pen6_settingField = value;
            }
        }
        
        public PEN_CAPABILITY_ENTRY pen7_setting {
            get {
                return this.pen7_settingField;
            }
            set {
                this.pen7_settingField = value;
            }
        }
        
        public PEN_CAPABILITY_ENTRY pen8_setting {
            get {
                return this.pen8_settingField;
            }
            set {
                this.pen8_settingField = value;
            }
        }
        
        public PAPER_SIZE_TYPE_CAPABILITY_ENTRY paper_size {
            get {
                return this.paper_sizeField;
            }
            set {
                this.paper_sizeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class KPDL_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY error_notificationField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY alternative_emulationField;
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY error_notification {
            get {
                return this.error_notificationField;
            }
            set {
                this.error_notificationField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY alternative_emulation {
            get {
                return this.alternative_emulationField;
            }
            set {
                this.alternative_emulationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class PRINTER_EMULATION_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY emulation_settingField;
        
        private KPDL_CAPABILITY_ENTRY kpdlField;
        
        private KC_GL_CAPABILITY_ENTRY kc_glField;
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY emulation_setting {
            get {
                return this.emulation_settingField;
            }
            set {
                this.emulation_settingField = value;
            }
        }
        
        public KPDL_CAPABILITY_ENTRY kpdl {
            get {
                return this.kpdlField;
            }
            set {
                this.kpdlField = value;
            }
        }
        
        public KC_GL_CAPABILITY_ENTRY kc_gl {
            get {
                return this.kc_glField;
            }
            set {
                this.kc_glField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class CUSTOM_IMAGE_QUALITY_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY custom_1_nameField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY custom_2_nameField;
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY custom_1_name {
            get {
                return this.custom_1_nameField;
            }
            set {
                this.custom_1_nameField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY custom_2_name {
            get {
                return this.custom_2_nameField;
            }
            set {
                this.custom_2_nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class CUSTOM_IMAGE_QUALITY_FOR_SEND_STORE_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY custom_1_nameField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY custom_2_nameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY custom_1_name {
            get {
                return this.custom_1_nameField;
            }
            set {
                this.custom_1_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY custom_2_name {
            get {
                return this.custom_2_nameField;
            }
            set {
                this.custom_2_nameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class SMALL_SIZE_COPY_PRINTING_PAPER_TYPE_CAPABILITY_ENTRY {
        
        private SMALL_SIZE_COPY_PRINTING_PAPER_TYPE[] small_size_copy_printing_paperField;
        
        private READ_WRITE_TYPE read_writeField;
        
        [System.Xml.Serialization.XmlElementAttribute("small_size_copy_printing_paper")]
        public SMALL_SIZE_COPY_PRINTING_PAPER_TYPE[] small_size_copy_printing_paper {
            get {
                return this.small_size_copy_printing_paperField;
            }
            set {
                this.small_size_copy_printing_paperField = value;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class COPY_SETTING_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY maximum_number_of_recopyField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY reserve_next_priorityField;
        
        private OUTPUT_FACE_TYPE_CAPABILITY_ENTRY face_up_print_out_settingField;
        
        private SMALL_SIZE_COPY_PRINTING_PAPER_TYPE_CAPABILITY_ENTRY printing_paper_selection_in_the_small_size_copyField;
        
        private CUSTOM_IMAGE_QUALITY_CAPABILITY_ENTRY custom_image_quality_settingField;
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY maximum_number_of_recopy {
            get {
                return this.maximum_number_of_recopyField;
            }
            set {
                this.maximum_number_of_recopyField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY reserve_next_priority {
            get {
                return this.reserve_next_priorityField;
            }
            set {
                this.reserve_next_priorityField = value;
            }
        }
        
        public OUTPUT_FACE_TYPE_CAPABILITY_ENTRY face_up_print_out_setting {
            get {
                return this.face_up_print_out_settingField;
            }
            set {
                this.face_up_print_out_settingField = value;
            }
        }
        
        public SMALL_SIZE_COPY_PRINTING_PAPER_TYPE_CAPABILITY_ENTRY printing_paper_selection_in_the_small_size_copy {
            get {
                return this.printing_paper_selection_in_the_small_size_copyField;
            }
            set {
                this.printing_paper_selection_in_the_small_size_copyField = value;
            }
        }
        
        public CUSTOM_IMAGE_QUALITY_CAPABILITY_ENTRY custom_image_quality_setting {
            get {
                return this.custom_image_quality_settingField;
            }
            set {
                this.custom_image_quality_settingField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class PRINT_SETTING_CAPABILITY_ENTRY {
        
        private COPY_SETTING_CAPABILITY_ENTRY copy_settingField;
        
        private PRINTER_EMULATION_CAPABILITY_ENTRY printer_emulationField;
        
        private PRINTER_PAGE_SET_CAPABILITY_ENTRY printer_page_setField;
        
        private PRINTER_SYSTEM_CAPABILITY_ENTRY printer_systemField;
        
        public COPY_SETTING_CAPABILITY_ENTRY copy_setting {
            get {
                return this.copy_settingField;
            }
            set {
                this.copy_settingField = value;
            }
        }
        
        public PRINTER_EMULATION_CAPABILITY_ENTRY printer_emulation {
            get {
                return this.printer_emulationField;
            }
            set {
                this.printer_emulationField = value;
            }
        }
        
        public PRINTER_PAGE_SET_CAPABILITY_ENTRY printer_page_set {
            get {
                return this.printer_page_setField;
            }
            set {
                this.printer_page_setField = value;
            }
        }
        
        public PRINTER_SYSTEM_CAPABILITY_ENTRY printer_system {
            get {
                return this.printer_systemField;
            }
            set {
                this.printer_systemField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class ICC_PROFILE_SETTING_ENTRY {
        
        private ON_OFF_TYPE using_icc_profileField;
        
        private bool using_icc_profileFieldSpecified;
        
        private RGB_SOURCE_PROFILE_TYPE rgb_source_profileField;
        
        private bool rgb_source_profileFieldSpecified;
        
        private RGB_RENDERING_INTENT_TYPE rgb_rendering_intentField;
        
        private bool rgb_rendering_intentFieldSpecified;
        
        private ON_OFF_TYPE using_grayscale_source_profileField;
        
        private bool using_grayscale_source_profileFieldSpecified;
        
        private CMYK_SIMULATION_PROFILE_TYPE cmyk_simulation_profileField;
        
        private bool cmyk_simulation_profileFieldSpecified;
        
        private GCR_LEVEL_AT_OUTPUT_TYPE gcr_level_at_outputField;
        
        private bool gcr_level_at_outputFieldSpecified;
        
        private ON_OFF_TYPE using_pure_for_textsField;
        
        private bool using_pure_for_textsFieldSpecified;
        
        private ON_OFF_TYPE process_spot_colorsField;
        
        private bool process_spot_colorsFieldSpecified;
        
        public ON_OFF_TYPE using_icc_profile {
            get {
                return this.using_icc_profileField;
            }
            set {
                this.using_icc_profileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool using_icc_profileSpecified {
            get {
                return this.using_icc_profileFieldSpecified;
            }
            set {
                this.using_icc_profileFieldSpecified = value;
            }
        }
        
        public RGB_SOURCE_PROFILE_TYPE rgb_source_profile {
            get {
                return this.rgb_source_profileField;
            }
            set {
                this.rgb_source_profileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rgb_source_profileSpecified {
            get {
                return this.rgb_source_profileFieldSpecified;
            }
            set {
                this.rgb_source_profileFieldSpecified = value;
            }
        }
        
        public RGB_RENDERING_INTENT_TYPE rgb_rendering_intent {
            get {
                return this.rgb_rendering_intentField;
            }
            set {
                this.rgb_rendering_intentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rgb_rendering_intentSpecified {
            get {
                return this.rgb_rendering_intentFieldSpecified;
            }
            set {
                this.rgb_rendering_intentFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE using_grayscale_source_profile {
            get {
                return this.using_grayscale_source_profileField;
            }
            set {
                this.using_grayscale_source_profileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool using_grayscale_source_profileSpecified {
            get {
                return this.using_grayscale_source_profileFieldSpecified;
            }
            set {
                this.using_grayscale_source_profileFieldSpecified = value;
            }
        }
        
        public CMYK_SIMULATION_PROFILE_TYPE cmyk_simulation_profile {
            get {
                return this.cmyk_simulation_profileField;
            }
            set {
                this.cmyk_simulation_profileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cmyk_simulation_profileSpecified {
            get {
                return this.cmyk_simulation_profileFieldSpecified;
            }
            set {
                this.cmyk_simulation_profileFieldSpecified = value;
            }
        }
        
        public GCR_LEVEL_AT_OUTPUT_TYPE gcr_level_at_output {
            get {
                return this.gcr_level_at_outputField;
            }
            set {
                this.gcr_level_at_outputField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool gcr_level_at_outputSpecified {
            get {
                return this.gcr_level_at_outputFieldSpecified;
            }
            set {
                this.gcr_level_at_outputFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE using_pure_for_texts {
            get {
                return this.using_pure_for_textsField;
            }
            set {
                this.using_pure_for_textsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool using_pure_for_textsSpecified {
            get {
                return this.using_pure_for_textsFieldSpecified;
            }
            set {
                this.using_pure_for_textsFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE process_spot_colors {
            get {
                return this.process_spot_colorsField;
            }
            set {
                this.process_spot_colorsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool process_spot_colorsSpecified {
            get {
                return this.process_spot_colorsFieldSpecified;
            }
            set {
                this.process_spot_colorsFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPP_PIN_PRINT_SETTING_ENTRY {
        
        private ON_OFF_TYPE stored_data_deletion_settingField;
        
        private bool stored_data_deletion_settingFieldSpecified;
        
        public ON_OFF_TYPE stored_data_deletion_setting {
            get {
                return this.stored_data_deletion_settingField;
            }
            set {
                this.stored_data_deletion_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stored_data_deletion_settingSpecified {
            get {
                return this.stored_data_deletion_settingFieldSpecified;
            }
            set {
                this.stored_data_deletion_settingFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class APL_FILTER_CONVERSION_STRING_ENTRY {
        
        private string startField;
        
        private string endField;
        
        public string start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        public string end {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class APL_FILTER_ENTRY {
        
        private ON_OFF_TYPE usbField;
        
        private bool usbFieldSpecified;
        
        private ON_OFF_TYPE network_logical_printer_1Field;
        
        private bool network_logical_printer_1FieldSpecified;
        
        private ON_OFF_TYPE network_logical_printer_2Field;
        
        private bool network_logical_printer_2FieldSpecified;
        
        private ON_OFF_TYPE network_logical_printer_3Field;
        
        private bool network_logical_printer_3FieldSpecified;
        
        private ON_OFF_TYPE network_logical_printer_4Field;
        
        private bool network_logical_printer_4FieldSpecified;
        
        public ON_OFF_TYPE usb {
            get {
                return this.usbField;
            }
            set {
                this.usbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool usbSpecified {
            get {
                return this.usbFieldSpecified;
            }
            set {
                this.usbFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE network_logical_printer_1 {
            get {
                return this.network_logical_printer_1Field;
            }
            set {
                this.network_logical_printer_1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool network_logical_printer_1Specified {
            get {
                return this.network_logical_printer_1FieldSpecified;
            }
            set {
                this.network_logical_printer_1FieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE network_logical_printer_2 {
            get {
                return this.network_logical_printer_2Field;
            }
            set {
                this.network_logical_printer_2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool network_logical_printer_2Specified {
            get {
                return this.network_logical_printer_2FieldSpecified;
            }
            set {
                this.network_logical_printer_2FieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE network_logical_printer_3 {
            get {
                return this.network_logical_printer_3Field;
            }
            set {
                this.network_logical_printer_3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool network_logical_printer_3Specified {
            get {
                return this.network_logical_printer_3FieldSpecified;
            }
            set {
                this.network_logical_printer_3FieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE network_logical_printer_4 {
            get {
                return this.network_logical_printer_4Field;
            }
            set {
                this.network_logical_printer_4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool network_logical_printer_4Specified {
            get {
                return this.network_logical_printer_4FieldSpecified;
            }
            set {
                this.network_logical_printer_4FieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class JOB_RETENTION_BOX_ENTRY {
        
        private int max_quick_copy_jobField;
        
        private bool max_quick_copy_jobFieldSpecified;
        
        private STORED_DATA_AUTO_DELETION_TYPE stored_data_auto_deletionField;
        
        private bool stored_data_auto_deletionFieldSpecified;
        
        private JOB_RETENTION_DATA_STORAGE_TYPE stored_data_destinationField;
        
        private bool stored_data_destinationFieldSpecified;
        
        public int max_quick_copy_job {
            get {
                return this.max_quick_copy_jobField;
            }
            set {
                this.max_quick_copy_jobField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool max_quick_copy_jobSpecified {
            get {
                return this.max_quick_copy_jobFieldSpecified;
            }
            set {
                this.max_quick_copy_jobFieldSpecified = value;
            }
        }
        
        public STORED_DATA_AUTO_DELETION_TYPE stored_data_auto_deletion {
            get {
                return this.stored_data_auto_deletionField;
            }
            set {
                this.stored_data_auto_deletionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stored_data_auto_deletionSpecified {
            get {
                return this.stored_data_auto_deletionFieldSpecified;
            }
            set {
                this.stored_data_auto_deletionFieldSpecified = value;
            }
        }
        
        public JOB_RETENTION_DATA_STORAGE_TYPE stored_data_destination {
            get {
                return this.stored_data_destinationField;
            }
            set {
                this.stored_data_destinationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stored_data_destinationSpecified {
            get {
                return this.stored_data_destinationFieldSpecified;
            }
            set {
                this.stored_data_destinationFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class PRINT_AREA_ADJUSTMENT_ENTRY {
        
        private int landscape_adjustmentField;
        
        private bool landscape_adjustmentFieldSpecified;
        
        private int portrait_adjustmentField;
        
        private bool portrait_adjustmentFieldSpecified;
        
        public int landscape_adjustment {
            get {
                return this.landscape_adjustmentField;
            }
            set {
                this.landscape_adjustmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool landscape_adjustmentSpecified {
            get {
                return this.landscape_adjustmentFieldSpecified;
            }
            set {
                this.landscape_adjustmentFieldSpecified = value;
            }
        }
        
        public int portrait_adjustment {
            get {
                return this.portrait_adjustmentField;
            }
            set {
                this.portrait_adjustmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool portrait_adjustmentSpecified {
            get {
                return this.portrait_adjustmentFieldSpecified;
            }
            set {
                this.portrait_adjustmentFieldSpecified = value;
            }
        }
    }
}
