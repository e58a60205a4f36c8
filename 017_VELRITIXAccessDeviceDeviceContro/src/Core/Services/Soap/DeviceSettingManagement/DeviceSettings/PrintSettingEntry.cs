namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class PRINTER_PAGE_SET_ENTRY {
    
    private int copiesField;
    
    private bool copiesFieldSpecified;
    
    private ZOOM_OUT_TYPE zoom_outField;
    
    private bool zoom_outFieldSpecified;
    
    private ORIENTATION_TYPE orientationField;
    
    private bool orientationFieldSpecified;
    
    private LINE_FEED_ACTION_TYPE line_feed_actionField;
    
    private bool line_feed_actionFieldSpecified;
    
    private CARRIAGE_RETURN_TYPE carriage_return_actionField;
    
    private bool carriage_return_actionFieldSpecified;
    
    private PAPER_EJECT_ENTRY printer_outputField;
    
    private ON_OFF_TYPE wide_a4Field;
    
    private bool wide_a4FieldSpecified;
    
    private ON_OFF_TYPE paper_feed_fixed_size_type_errorField;
    
    private bool paper_feed_fixed_size_type_errorFieldSpecified;
    
    private PRINT_QUALITY_ENTRY print_qualityField;
    
    private PAPER_ENTRY paperField;
    
    private COLOR_PRINT_ENTRY color_printField;
    
    private MP_TRAY_FEED_BEHAVIOR_TYPE mp_tray_feed_actionField;
    
    private bool mp_tray_feed_actionFieldSpecified;
    
    private ZOOM_OUT_OUTPUT_PAPER_SIZE_TYPE zoom_out_output_paper_sizeField;
    
    private bool zoom_out_output_paper_sizeFieldSpecified;
    
    private FEEDER_SELECTION_MODE_TYPE feeder_selection_modeField;
    
    private bool feeder_selection_modeFieldSpecified;
    
    private ON_OFF_TYPE auto_feeder_switching_modeField;
    
    private bool auto_feeder_switching_modeFieldSpecified;
    
    private GRAY_COMPENSATION_SETTING_ENTRY gray_compensationField;
    
    public int copies {
      get {
        return this.copiesField;
      }
      set {
        this.copiesField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool copiesSpecified {
      get {
        return this.copiesFieldSpecified;
      }
      set {
        this.copiesFieldSpecified = value;
      }
    }
    
    public ZOOM_OUT_TYPE zoom_out {
      get {
        return this.zoom_outField;
      }
      set {
        this.zoom_outField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool zoom_outSpecified {
      get {
        return this.zoom_outFieldSpecified;
      }
      set {
        this.zoom_outFieldSpecified = value;
      }
    }
    
    public ORIENTATION_TYPE orientation {
      get {
        return this.orientationField;
      }
      set {
        this.orientationField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool orientationSpecified {
      get {
        return this.orientationFieldSpecified;
      }
      set {
        this.orientationFieldSpecified = value;
      }
    }
    
    public LINE_FEED_ACTION_TYPE line_feed_action {
      get {
        return this.line_feed_actionField;
      }
      set {
        this.line_feed_actionField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool line_feed_actionSpecified {
      get {
        return this.line_feed_actionFieldSpecified;
      }
      set {
        this.line_feed_actionFieldSpecified = value;
      }
    }
    
    public CARRIAGE_RETURN_TYPE carriage_return_action {
      get {
        return this.carriage_return_actionField;
      }
      set {
        this.carriage_return_actionField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool carriage_return_actionSpecified {
      get {
        return this.carriage_return_actionFieldSpecified;
      }
      set {
        this.carriage_return_actionFieldSpecified = value;
      }
    }
    
    public PAPER_EJECT_ENTRY printer_output {
      get {
        return this.printer_outputField;
      }
      set {
        this.printer_outputField = value;
      }
    }
    
    public ON_OFF_TYPE wide_a4 {
      get {
        return this.wide_a4Field;
      }
      set {
        this.wide_a4Field = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool wide_a4Specified {
      get {
        return this.wide_a4FieldSpecified;
      }
      set {
        this.wide_a4FieldSpecified = value;
      }
    }
    
    public ON_OFF_TYPE paper_feed_fixed_size_type_error {
      get {
        return this.paper_feed_fixed_size_type_errorField;
      }
      set {
        this.paper_feed_fixed_size_type_errorField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool paper_feed_fixed_size_type_errorSpecified {
      get {
        return this.paper_feed_fixed_size_type_errorFieldSpecified;
      }
      set {
        this.paper_feed_fixed_size_type_errorFieldSpecified = value;
      }
    }
    
    public PRINT_QUALITY_ENTRY print_quality {
      get {
        return this.print_qualityField;
      }
      set {
        this.print_qualityField = value;
      }
    }
    
    public PAPER_ENTRY paper {
      get {
        return this.paperField;
      }
      set {
        this.paperField = value;
      }
    }
    
    public COLOR_PRINT_ENTRY color_print {
      get {
        return this.color_printField;
      }
      set {
        this.color_printField = value;
      }
    }
    
    public MP_TRAY_FEED_BEHAVIOR_TYPE mp_tray_feed_action {
      get {
        return this.mp_tray_feed_actionField;
      }
      set {
        this.mp_tray_feed_actionField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool mp_tray_feed_actionSpecified {
      get {
        return this.mp_tray_feed_actionFieldSpecified;
      }
      set {
        this.mp_tray_feed_actionFieldSpecified = value;
      }
    }
    
    public ZOOM_OUT_OUTPUT_PAPER_SIZE_TYPE zoom_out_output_paper_size {
      get {
        return this.zoom_out_output_paper_sizeField;
      }
      set {
        this.zoom_out_output_paper_sizeField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool zoom_out_output_paper_sizeSpecified {
      get {
        return this.zoom_out_output_paper_sizeFieldSpecified;
      }
      set {
        this.zoom_out_output_paper_sizeFieldSpecified = value;
      }
    }
    
    public FEEDER_SELECTION_MODE_TYPE feeder_selection_mode {
      get {
        return this.feeder_selection_modeField;
      }
      set {
        this.feeder_selection_modeField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool feeder_selection_modeSpecified {
      get {
        return this.feeder_selection_modeFieldSpecified;
      }
      set {
        this.feeder_selection_modeFieldSpecified = value;
      }
    }
    
    public ON_OFF_TYPE auto_feeder_switching_mode {
      get {
        return this.auto_feeder_switching_modeField;
      }
      set {
        this.auto_feeder_switching_modeField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool auto_feeder_switching_modeSpecified {
      get {
        return this.auto_feeder_switching_modeFieldSpecified;
      }
      set {
        this.auto_feeder_switching_modeFieldSpecified = value;
      }
    }
    
    public GRAY_COMPENSATION_SETTING_ENTRY gray_compensation {
      get {
        return this.gray_compensationField;
      }
      set {
        this.gray_compensationField = value;
      }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class PEN_ENTRY {
    
    private int widthField;
    
    private bool widthFieldSpecified;
    
    private PEN_COLOR_TYPE colorField;
    
    private bool colorFieldSpecified;
    
    public int width {
      get {
        return this.widthField;
      }
      set {
        this.widthField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool widthSpecified {
      get {
        return this.widthFieldSpecified;
      }
      set {
        this.widthFieldSpecified = value;
      }
    }
    
    public PEN_COLOR_TYPE color {
      get {
        return this.colorField;
      }
      set {
        this.colorField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool colorSpecified {
      get {
        return this.colorFieldSpecified;
      }
      set {
        this.colorFieldSpecified = value;
      }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class KC_GL_ENTRY {
    
    private PEN_ENTRY pen1_settingField;
    
    private PEN_ENTRY pen2_settingField;
    
    private PEN_ENTRY pen3_settingField;
    
    private PEN_ENTRY pen4_settingField;
    
    private PEN_ENTRY pen5_settingField;
    
    private PEN_ENTRY pen6_settingField;
    
    private PEN_ENTRY pen7_settingField;
    
    private PEN_ENTRY pen8_settingField;
    
    private PAPER_SIZE_TYPE paper_sizeField;
    
    private bool paper_sizeFieldSpecified;
    
    public PEN_ENTRY pen1_setting {
      get {
        return this.pen1_settingField;
      }
      set {
        this.pen1_settingField = value;
      }
    }
    
    public PEN_ENTRY pen2_setting {
      get {
        return this.pen2_settingField;
      }
      set {
        this.pen2_settingField = value;
      }
    }
    
    public PEN_ENTRY pen3_setting {
      get {
        return this.pen3_settingField;
      }
      set {
        this.pen3_settingField = value;
      }
    }
    
    public PEN_ENTRY pen4_setting {
      get {
        return this.pen4_settingField;
      }
      set {
        this.pen4_settingField = value;
      }
    }
    
    public PEN_ENTRY pen5_setting {
      get {
        return this.pen5_settingField;
      }
      set {
        this.pen5_settingField = value;
      }
    }
    
    public PEN_ENTRY pen6_setting {
      get {
        return this.pen6_settingField;
      }
      set {
        this.pen6_settingField = value;
      }
    }
    
    public PEN_ENTRY pen7_setting {
      get {
        return this.pen7_settingField;
      }
      set {
        this.pen7_settingField = value;
      }
    }
    
    public PEN_ENTRY pen8_setting {
      get {
        return this.pen8_settingField;
      }
      set {
        this.pen8_settingField = value;
      }
    }
    
    public PAPER_SIZE_TYPE paper_size {
      get {
        return this.paper_sizeField;
      }
      set {
        this.paper_sizeField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool paper_sizeSpecified {
      get {
        return this.paper_sizeFieldSpecified;
      }
      set {
        this.paper_sizeFieldSpecified = value;
      }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class KPDL_ENTRY {
    
    private ON_OFF_TYPE error_notificationField;
    
    private bool error_notificationFieldSpecified;
    
    private int alternative_emulationField;
    
    private bool alternative_emulationFieldSpecified;
    
    public ON_OFF_TYPE error_notification {
      get {
        return this.error_notificationField;
      }
      set {
        this.error_notificationField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool error_notificationSpecified {
      get {
        return this.error_notificationFieldSpecified;
      }
      set {
        this.error_notificationFieldSpecified = value;
      }
    }
    
    public int alternative_emulation {
      get {
        return this.alternative_emulationField;
      }
      set {
        this.alternative_emulationField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool alternative_emulationSpecified {
      get {
        return this.alternative_emulationFieldSpecified;
      }
      set {
        this.alternative_emulationFieldSpecified = value;
      }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class PRINTER_EMULATION_ENTRY {
    
    private int emulation_settingField;
    
    private bool emulation_settingFieldSpecified;
    
    private KPDL_ENTRY kpdlField;
    
    private KC_GL_ENTRY kc_glField;
    
    public int emulation_setting {
      get {
        return this.emulation_settingField;
      }
      set {
        this.emulation_settingField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool emulation_settingSpecified {
      get {
        return this.emulation_settingFieldSpecified;
      }
      set {
        this.emulation_settingFieldSpecified = value;
      }
    }
    
    public KPDL_ENTRY kpdl {
      get {
        return this.kpdlField;
      }
      set {
        this.kpdlField = value;
      }
    }
    
    public KC_GL_ENTRY kc_gl {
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
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class CUSTOM_IMAGE_QUALITY_ENTRY {
    
    private string custom_1_nameField;
    
    private string custom_2_nameField;
    
    public string custom_1_name {
      get {
        return this.custom_1_nameField;
      }
      set {
        this.custom_1_nameField = value;
      }
    }
    
    public string custom_2_name {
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
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class COPY_SETTING_ENTRY {
    
    private int maximum_number_of_recopyField;
    
    private bool maximum_number_of_recopyFieldSpecified;
    
    private ON_OFF_TYPE reserve_next_priorityField;
    
    private bool reserve_next_priorityFieldSpecified;
    
    private OUTPUT_FACE_TYPE face_up_print_out_settingField;
    
    private bool face_up_print_out_settingFieldSpecified;
    
    private SMALL_SIZE_COPY_PRINTING_PAPER_TYPE printing_paper_selection_in_the_small_size_copyField;
    
    private bool printing_paper_selection_in_the_small_size_copyFieldSpecified;
    
    private CUSTOM_IMAGE_QUALITY_ENTRY custom_image_quality_settingField;
    
    public int maximum_number_of_recopy {
      get {
        return this.maximum_number_of_recopyField;
      }
      set {
        this.maximum_number_of_recopyField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool maximum_number_of_recopySpecified {
      get {
        return this.maximum_number_of_recopyFieldSpecified;
      }
      set {
        this.maximum_number_of_recopyFieldSpecified = value;
      }
    }
    
    public ON_OFF_TYPE reserve_next_priority {
      get {
        return this.reserve_next_priorityField;
      }
      set {
        this.reserve_next_priorityField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool reserve_next_prioritySpecified {
      get {
        return this.reserve_next_priorityFieldSpecified;
      }
      set {
        this.reserve_next_priorityFieldSpecified = value;
      }
    }
    
    public OUTPUT_FACE_TYPE face_up_print_out_setting {
      get {
        return this.face_up_print_out_settingField;
      }
      set {
        this.face_up_print_out_settingField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool face_up_print_out_settingSpecified {
      get {
        return this.face_up_print_out_settingFieldSpecified;
      }
      set {
        this.face_up_print_out_settingFieldSpecified = value;
      }
    }
    
    public SMALL_SIZE_COPY_PRINTING_PAPER_TYPE printing_paper_selection_in_the_small_size_copy {
      get {
        return this.printing_paper_selection_in_the_small_size_copyField;
      }
      set {
        this.printing_paper_selection_in_the_small_size_copyField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool printing_paper_selection_in_the_small_size_copySpecified {
      get {
        return this.printing_paper_selection_in_the_small_size_copyFieldSpecified;
      }
      set {
        this.printing_paper_selection_in_the_small_size_copyFieldSpecified = value;
      }
    }
    
    public CUSTOM_IMAGE_QUALITY_ENTRY custom_image_quality_setting {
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
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class PRINT_SETTING_ENTRY {
    
    private COPY_SETTING_ENTRY copy_settingField;
    
    private PRINTER_EMULATION_ENTRY printer_emulationField;
    
    private PRINTER_PAGE_SET_ENTRY printer_page_setField;
    
    private PRINTER_SYSTEM_ENTRY printer_systemField;
    
    public COPY_SETTING_ENTRY copy_setting {
      get {
        return this.copy_settingField;
      }
      set {
        this.copy_settingField = value;
      }
    }
    
    public PRINTER_EMULATION_ENTRY printer_emulation {
      get {
        return this.printer_emulationField;
      }
      set {
        this.printer_emulationField = value;
      }
    }
    
    public PRINTER_PAGE_SET_ENTRY printer_page_set {
      get {
        return this.printer_page_setField;
      }
      set {
        this.printer_page_setField = value;
      }
    }
    
    public PRINTER_SYSTEM_ENTRY printer_system {
      get {
        return this.printer_systemField;
      }
      set {
        this.printer_systemField = value;
      }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class ESCLS_CAPABILITY_ENTRY {
    
    private ON_OFF_TYPE_CAPABILITY_ENTRY protocol_modeField;
    
    public ON_OFF_TYPE_CAPABILITY_ENTRY protocol_mode {
      get {
        return this.protocol_modeField;
      }
      set {
        this.protocol_modeField = value;
      }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class ESCL_CAPABILITY_ENTRY {
    
    private ON_OFF_TYPE_CAPABILITY_ENTRY protocol_modeField;
    
    public ON_OFF_TYPE_CAPABILITY_ENTRY protocol_mode {
      get {
        return this.protocol_modeField;
      }
      set {
        this.protocol_modeField = value;
      }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class FREQUENCY_BAND_TYPE_CAPABILITY_ENTRY {
    
    private FREQUENCY_BAND_TYPE[] frequency_bandField;
    
    private READ_WRITE_TYPE read_writeField;
    
    [System.Xml.Serialization.XmlElementAttribute("frequency_band")]
    public FREQUENCY_BAND_TYPE[] frequency_band {
      get {
        return this.frequency_bandField;
      }
      set {
        this.frequency_bandField = value;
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

  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class WIFI_DIRECT_PASSWORD_TYPE_CAPABILITY_ENTRY {
    
    private WIFI_DIRECT_PASSWORD_TYPE[] wifi_direct_passwordField;
    
    private READ_WRITE_TYPE read_writeField;
    
    [System.Xml.Serialization.XmlElementAttribute("wifi_direct_password")]
    public WIFI_DIRECT_PASSWORD_TYPE[] wifi_direct_password {
      get {
        return this.wifi_direct_passwordField;
      }
      set {
        this.wifi_direct_passwordField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute()]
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
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class WIFI_DIRECT_CAPABILITY_ENTRY {
    
    private ON_OFF_TYPE_CAPABILITY_ENTRY wifi_direct_modeField;
    
    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY ssidField;
    
    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY ip_addressField;
    
    private ON_OFF_TYPE_CAPABILITY_ENTRY auto_connection_modeField;
    
    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY connection_timeoutField;
    
    private WIFI_DIRECT_PASSWORD_TYPE_CAPABILITY_ENTRY password_typeField;
    
    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY passwordField;
    
    private FREQUENCY_BAND_TYPE_CAPABILITY_ENTRY frequency_bandField;
    
    public ON_OFF_TYPE_CAPABILITY_ENTRY wifi_direct_mode {
      get {
        return this.wifi_direct_modeField;
      }
      set {
        this.wifi_direct_modeField = value;
      }
    }
    
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY ssid {
      get {
        return this.ssidField;
      }
      set {
        this.ssidField = value;
      }
    }
    
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY ip_address {
      get {
        return this.ip_addressField;
      }
      set {
        this.ip_addressField = value;
      }
    }
    
    public ON_OFF_TYPE_CAPABILITY_ENTRY auto_connection_mode {
      get {
        return this.auto_connection_modeField;
      }
      set {
        this.auto_connection_modeField = value;
      }
    }
    
    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY connection_timeout {
      get {
        return this.connection_timeoutField;
      }
      set {
        this.connection_timeoutField = value;
      }
    }
    
    public WIFI_DIRECT_PASSWORD_TYPE_CAPABILITY_ENTRY password_type {
      get {
        return this.password_typeField;
      }
      set {
        this.password_typeField = value;
      }
    }
    
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY password {
      get {
        return this.passwordField;
      }
      set {
        this.passwordField = value;
      }
    }
    
    public FREQUENCY_BAND_TYPE_CAPABILITY_ENTRY frequency_band {
      get {
        return this.frequency_bandField;
      }
      set {
        this.frequency_bandField = value;
      }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class IEEE_802_1X_CLIENT_CERTIFICATE_TYPE_CAPABILITY_ENTRY {
    
    private IEEE_802_1X_CLIENT_CERTIFICATE_TYPE[] ieee_802_1x_client_certificateField;
    
    private READ_WRITE_TYPE read_writeField;
    
    [System.Xml.Serialization.XmlElementAttribute("ieee_802_1x_client_certificate")]
    public IEEE_802_1X_CLIENT_CERTIFICATE_TYPE[] ieee_802_1x_client_certificate {
      get {
        return this.ieee_802_1x_client_certificateField;
      }
      set {
        this.ieee_802_1x_client_certificateField = value;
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
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class WIRELESS_LAN_IEEE_802_1X_CAPABILITY_ENTRY {
    
    private ON_OFF_TYPE_CAPABILITY_ENTRY protocol_modeField;
    
    private IEEE_802_1X_AUTHENTICATION_TYPE_CAPABILITY_ENTRY authentication_modeField;
    
    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY user_nameField;
    
    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY passwordField;
    
    private IEEE_802_1X_INNER_PROTOCOL_TYPE_CAPABILITY_ENTRY inner_protocolField;
    
    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY common_nameField;
    
    private IEEE_802_1X_COMMON_NAME_CHECK_TYPE_CAPABILITY_ENTRY check_modeField;
    
    private IEEE_802_1X_CLIENT_CERTIFICATE_TYPE_CAPABILITY_ENTRY client_certificateField;
    
    private ON_OFF_TYPE_CAPABILITY_ENTRY expiration_verificationField;
    
    public ON_OFF_TYPE_CAPABILITY_ENTRY protocol_mode {
      get {
        return this.protocol_modeField;
      }
      set {
        this.protocol_modeField = value;
      }
    }
    
    public IEEE_802_1X_AUTHENTICATION_TYPE_CAPABILITY_ENTRY authentication_mode {
      get {
        return this.authentication_modeField;
      }
      set {
        this.authentication_modeField = value;
      }
    }
    
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY user_name {
      get {
        return this.user_nameField;
      }
      set {
        this.user_nameField = value;
      }
    }
    
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY password {
      get {
        return this.passwordField;
      }
      set {
        this.passwordField = value;
      }
    }
    
    public IEEE_802_1X_INNER_PROTOCOL_TYPE_CAPABILITY_ENTRY inner_protocol {
      get {
        return this.inner_protocolField;
      }
      set {
        this.inner_protocolField = value;
      }
    }
    
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY common_name {
      get {
        return this.common_nameField;
      }
      set {
        this.common_nameField = value;
      }
    }
    
    public IEEE_802_1X_COMMON_NAME_CHECK_TYPE_CAPABILITY_ENTRY check_mode {
      get {
        return this.check_modeField;
      }
      set {
        this.check_modeField = value;
      }
    }
    
    public IEEE_802_1X_CLIENT_CERTIFICATE_TYPE_CAPABILITY_ENTRY client_certificate {
      get {
        return this.client_certificateField;
      }
      set {
        this.client_certificateField = value;
      }
    }
    
    public ON_OFF_TYPE_CAPABILITY_ENTRY expiration_verification {
      get {
        return this.expiration_verificationField;
      }
      set {
        this.expiration_verificationField = value;
      }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class IEEE_802_1X_AUTHENTICATION_TYPE_CAPABILITY_ENTRY {
    
    private IEEE_802_1X_AUTHENTICATION_TYPE[] ieee_802_1x_authenticationField;
    
    private READ_WRITE_TYPE read_writeField;
    
    [System.Xml.Serialization.XmlElementAttribute("ieee_802_1x_authentication")]
    public IEEE_802_1X_AUTHENTICATION_TYPE[] ieee_802_1x_authentication {
      get {
        return this.ieee_802_1x_authenticationField;
      }
      set {
        this.ieee_802_1x_authenticationField = value;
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
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class IEEE_802_1X_INNER_PROTOCOL_TYPE_CAPABILITY_ENTRY {
    
    private IEEE_802_1X_INNER_PROTOCOL_TYPE[] ieee_802_1x_inner_protocolField;
    
    private READ_WRITE_TYPE read_writeField;
    
    [System.Xml.Serialization.XmlElementAttribute("ieee_802_1x_inner_protocol")]
    public IEEE_802_1X_INNER_PROTOCOL_TYPE[] ieee_802_1x_inner_protocol {
      get {
        return this.ieee_802_1x_inner_protocolField;
      }
      set {
        this.ieee_802_1x_inner_protocolField = value;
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
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class IEEE_802_1X_COMMON_NAME_CHECK_TYPE_CAPABILITY_ENTRY {
    
    private IEEE_802_1X_COMMON_NAME_CHECK_TYPE[] ieee_802_1x_common_name_checkField;
    
    private READ_WRITE_TYPE read_writeField;
    
    [System.Xml.Serialization.XmlElementAttribute("ieee_802_1x_common_name_check")]
    public IEEE_802_1X_COMMON_NAME_CHECK_TYPE[] ieee_802_1x_common_name_check {
      get {
        return this.ieee_802_1x_common_name_checkField;
      }
      set {
        this.ieee_802_1x_common_name_checkField = value;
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
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class WIRELESS_LAN_ENCRYPTION_TYPE_CAPABILITY_ENTRY {
    
    private WIRELESS_LAN_ENCRYPTION_TYPE[] wireless_lan_encryptionField;
    
    private READ_WRITE_TYPE read_writeField;
    
    [System.Xml.Serialization.XmlElementAttribute("wireless_lan_encryption")]
    public WIRELESS_LAN_ENCRYPTION_TYPE[] wireless_lan_encryption {
      get {
        return this.wireless_lan_encryptionField;
      }
      set {
        this.wireless_lan_encryptionField = value;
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
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
  public class WIRELESS_LAN_AUTHENTICATION_TYPE_CAPABILITY_ENTRY {
    
    private WIRELESS_LAN_AUTHENTICATION_TYPE[] wireless_lan_authenticationField;
    
    private READ_WRITE_TYPE read_writeField;
    
    [System.Xml.Serialization.XmlElementAttribute("wireless_lan_authentication")]
    public WIRELESS_LAN_AUTHENTICATION_TYPE[] wireless_lan_authentication {
      get {
        return this.wireless_lan_authenticationField;
      }
      set {
        this.wireless_lan_authenticationField = value;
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
}
