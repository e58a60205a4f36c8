#pragma warning disable 1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class HUE_ADJUSTMENT_SETTING_ENTRY {
        
        private HUE_ADJUSTMENT_MODE_TYPE modeField;
        
        private bool modeFieldSpecified;
        
        private ADJUST_LEVEL_TYPE yellow_green_blue_magenta_adjustmentField;
        
        private bool yellow_green_blue_magenta_adjustmentFieldSpecified;
        
        private ADJUST_LEVEL_TYPE green_cyan_magenta_red_adjustmentField;
        
        private bool green_cyan_magenta_red_adjustmentFieldSpecified;
        
        private ADJUST_LEVEL_TYPE cyan_blue_red_yellow_adjustmentField;
        
        private bool cyan_blue_red_yellow_adjustmentFieldSpecified;
        
        private ADJUST_LEVEL_TYPE cyan_adjustmentField;
        
        private bool cyan_adjustmentFieldSpecified;
        
        private ADJUST_LEVEL_TYPE magenta_adjustmentField;
        
        private bool magenta_adjustmentFieldSpecified;
        
        private ADJUST_LEVEL_TYPE yellow_adjustmentField;
        
        private bool yellow_adjustmentFieldSpecified;
        
        private ADJUST_LEVEL_TYPE red_adjustmentField;
        
        private bool red_adjustmentFieldSpecified;
        
        private ADJUST_LEVEL_TYPE green_adjustmentField;
        
        private bool green_adjustmentFieldSpecified;
        
        private ADJUST_LEVEL_TYPE blue_adjustmentField;
        
        private bool blue_adjustmentFieldSpecified;

        public HUE_ADJUSTMENT_MODE_TYPE mode {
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
        
        public ADJUST_LEVEL_TYPE yellow_green_blue_magenta_adjustment {
            get {
                return this.yellow_green_blue_magenta_adjustmentField;
            }
            set {
                this.yellow_green_blue_magenta_adjustmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yellow_green_blue_magenta_adjustmentSpecified {
            get {
                return this.yellow_green_blue_magenta_adjustmentFieldSpecified;
            }
            set {
                this.yellow_green_blue_magenta_adjustmentFieldSpecified = value;
            }
        }
        
        public ADJUST_LEVEL_TYPE green_cyan_magenta_red_adjustment {
            get {
                return this.green_cyan_magenta_red_adjustmentField;
            }
            set {
                this.green_cyan_magenta_red_adjustmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool green_cyan_magenta_red_adjustmentSpecified {
            get {
                return this.green_cyan_magenta_red_adjustmentFieldSpecified;
            }
            set {
                this.green_cyan_magenta_red_adjustmentFieldSpecified = value;
            }
        }
        
        public ADJUST_LEVEL_TYPE cyan_blue_red_yellow_adjustment {
            get {
                return this.cyan_blue_red_yellow_adjustmentField;
            }
            set {
                this.cyan_blue_red_yellow_adjustmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cyan_blue_red_yellow_adjustmentSpecified {
            get {
                return this.cyan_blue_red_yellow_adjustmentFieldSpecified;
            }
            set {
                this.cyan_blue_red_yellow_adjustmentFieldSpecified = value;
            }
        }
        
        public ADJUST_LEVEL_TYPE cyan_adjustment {
            get {
                return this.cyan_adjustmentField;
            }
            set {
                this.cyan_adjustmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cyan_adjustmentSpecified {
            get {
                return this.cyan_adjustmentFieldSpecified;
            }
            set {
                this.cyan_adjustmentFieldSpecified = value;
            }
        }
        
        public ADJUST_LEVEL_TYPE magenta_adjustment {
            get {
                return this.magenta_adjustmentField;
            }
            set {
                this.magenta_adjustmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool magenta_adjustmentSpecified {
            get {
                return this.magenta_adjustmentFieldSpecified;
            }
            set {
                this.magenta_adjustmentFieldSpecified = value;
            }
        }
        
        public ADJUST_LEVEL_TYPE yellow_adjustment {
            get {
                return this.yellow_adjustmentField;
            }
            set {
                this.yellow_adjustmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yellow_adjustmentSpecified {
            get {
                return this.yellow_adjustmentFieldSpecified;
            }
            set {
                this.yellow_adjustmentFieldSpecified = value;
            }
        }
        
        public ADJUST_LEVEL_TYPE red_adjustment {
            get {
                return this.red_adjustmentField;
            }
            set {
                this.red_adjustmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool red_adjustmentSpecified {
            get {
                return this.red_adjustmentFieldSpecified;
            }
            set {
                this.red_adjustmentFieldSpecified = value;
            }
        }
        
        public ADJUST_LEVEL_TYPE green_adjustment {
            get {
                return this.green_adjustmentField;
            }
            set {
                this.green_adjustmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool green_adjustmentSpecified {
            get {
                return this.green_adjustmentFieldSpecified;
            }
            set {
                this.green_adjustmentFieldSpecified = value;
            }
        }
        
        public ADJUST_LEVEL_TYPE blue_adjustment {
            get {
                return this.blue_adjustmentField;
            }
            set {
                this.blue_adjustmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blue_adjustmentSpecified {
            get {
                return this.blue_adjustmentFieldSpecified;
            }
            set {
                this.blue_adjustmentFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class COLOR_BALANCE_SETTING_ENTRY {
        
        private ON_OFF_TYPE modeField;
        
        private bool modeFieldSpecified;
        
        private int cyanField;
        
        private bool cyanFieldSpecified;
        
        private int magentaField;
        
        private bool magentaFieldSpecified;
        
        private int yellowField;
        
        private bool yellowFieldSpecified;
        
        private int blackField;
        
        private bool blackFieldSpecified;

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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class ONE_TOUGH_QUALITY_SETTING_ENTRY {
        
        private ONE_TOUGH_QUALITY_ADJUSTMENT_TYPE adjustmentField;
        
        private bool adjustmentFieldSpecified;
        
        private ONE_TOUGH_QUALITY_DETAIL_TYPE detailField;
        
        private bool detailFieldSpecified;

        public ONE_TOUGH_QUALITY_ADJUSTMENT_TYPE adjustment {
            get {
                return this.adjustmentField;
            }
            set {
                this.adjustmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adjustmentSpecified {
            get {
                return this.adjustmentFieldSpecified;
            }
            set {
                this.adjustmentFieldSpecified = value;
            }
        }
        
        public ONE_TOUGH_QUALITY_DETAIL_TYPE detail {
            get {
                return this.detailField;
            }
            set {
                this.detailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool detailSpecified {
            get {
                return this.detailFieldSpecified;
            }
            set {
                this.detailFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class FINISHING_PROCESS_SETTING_ENTRY {
        
        private ON_OFF_TYPE collateField;
        
        private bool collateFieldSpecified;
        
        private OFFSET_TYPE offsetField;
        
        private bool offsetFieldSpecified;
        
        private STAPLE_POSITION_TYPE stapleField;
        
        private bool stapleFieldSpecified;
        
        private PUNCH_MODE_TYPE punchField;
        
        private bool punchFieldSpecified;
        
        private PUNCH_POSITION_TYPE punch_positionField;
        
        private bool punch_positionFieldSpecified;
        
        private FOLD_TYPE foldField;
        
        private bool foldFieldSpecified;
        
        private THREE_FOLD_SETTING_ENTRY three_fold_settingField;

        public ON_OFF_TYPE collate {
            get {
                return this.collateField;
            }
            set {
                this.collateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool collateSpecified {
            get {
                return this.collateFieldSpecified;
            }
            set {
                this.collateFieldSpecified = value;
            }
        }
        
        public OFFSET_TYPE offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetSpecified {
            get {
                return this.offsetFieldSpecified;
            }
            set {
                this.offsetFieldSpecified = value;
            }
        }
        
        public STAPLE_POSITION_TYPE staple {
            get {
                return this.stapleField;
            }
            set {
                this.stapleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stapleSpecified {
            get {
                return this.stapleFieldSpecified;
            }
            set {
                this.stapleFieldSpecified = value;
            }
        }
        
        public PUNCH_MODE_TYPE punch {
            get {
                return this.punchField;
            }
            set {
                this.punchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool punchSpecified {
            get {
                return this.punchFieldSpecified;
            }
            set {
                this.punchFieldSpecified = value;
            }
        }
        
        public PUNCH_POSITION_TYPE punch_position {
            get {
                return this.punch_positionField;
            }
            set {
                this.punch_positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool punch_positionSpecified {
            get {
                return this.punch_positionFieldSpecified;
            }
            set {
                this.punch_positionFieldSpecified = value;
            }
        }
        
        public FOLD_TYPE fold {
            get {
                return this.foldField;
            }
            set {
                this.foldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool foldSpecified {
            get {
                return this.foldFieldSpecified;
            }
            set {
                this.foldFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElement()]
        public THREE_FOLD_SETTING_ENTRY three_fold_setting {
            get {
                return this.three_fold_settingField;
            }
            set {
                this.three_fold_settingField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class THREE_FOLD_SETTING_ENTRY {
        
        private THREE_FOLD_FACE_TYPE faceField;
        
        private bool faceFieldSpecified;
        
        private THREE_FOLD_MODE_TYPE modeField;
        
        private bool modeFieldSpecified;

        private MULTI_SHEET_FOLD_TYPE multi_sheet_fold_modeField;
        
        private bool multi_sheet_fold_modeFieldSpecified;

        public THREE_FOLD_FACE_TYPE face {
            get {
                return this.faceField;
            }
            set {
                this.faceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool faceSpecified {
            get {
                return this.faceFieldSpecified;
            }
            set {
                this.faceFieldSpecified = value;
            }
        }
        
        public THREE_FOLD_MODE_TYPE mode {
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

        [System.Xml.Serialization.XmlElement()]
        public MULTI_SHEET_FOLD_TYPE multi_sheet_fold_mode {
            get {
                return this.multi_sheet_fold_modeField;
            }
            set {
                this.multi_sheet_fold_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool multi_sheet_fold_modeSpecified {
            get {
                return this.multi_sheet_fold_modeFieldSpecified;
            }
            set {
                this.multi_sheet_fold_modeFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class SEND_SETTING_ENTRY {
        
        private SEND_SCAN_RESOLUTION_ENTRY send_scan_resolutionField;
        
        private SENDING_SIZE_TYPE send_size_selectionField;
        
        private bool send_size_selectionFieldSpecified;
        
        private MAIL_INFORMATION_ENTRY mail_informationField;
        
        private ON_OFF_TYPE secure_sendField;
        
        private bool secure_sendFieldSpecified;
        
        private FAX_DIRECT_TRANSMISSION_MODE_TYPE fax_direct_transmissionField;
        
        private bool fax_direct_transmissionFieldSpecified;
        
        private ON_OFF_TYPE banner_sendingField;
        
        private bool banner_sendingFieldSpecified;

        public SEND_SCAN_RESOLUTION_ENTRY send_scan_resolution {
            get {
                return this.send_scan_resolutionField;
            }
            set {
                this.send_scan_resolutionField = value;
            }
        }
        
        public SENDING_SIZE_TYPE send_size_selection {
            get {
                return this.send_size_selectionField;
            }
            set {
                this.send_size_selectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool send_size_selectionSpecified {
            get {
                return this.send_size_selectionFieldSpecified;
            }
            set {
                this.send_size_selectionFieldSpecified = value;
            }
        }
        
        public MAIL_INFORMATION_ENTRY mail_information {
            get {
                return this.mail_informationField;
            }
            set {
                this.mail_informationField = value;
            }
        }
        
        public ON_OFF_TYPE secure_send {
            get {
                return this.secure_sendField;
            }
            set {
                this.secure_sendField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool secure_sendSpecified {
            get {
                return this.secure_sendFieldSpecified;
            }
            set {
                this.secure_sendFieldSpecified = value;
            }
        }
        
        public FAX_DIRECT_TRANSMISSION_MODE_TYPE fax_direct_transmission {
            get {
                return this.fax_direct_transmissionField;
            }
            set {
                this.fax_direct_transmissionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_direct_transmissionSpecified {
            get {
                return this.fax_direct_transmissionFieldSpecified;
            }
            set {
                this.fax_direct_transmissionFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE banner_sending {
            get {
                return this.banner_sendingField;
            }
            set {
                this.banner_sendingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool banner_sendingSpecified {
            get {
                return this.banner_sendingFieldSpecified;
            }
            set {
                this.banner_sendingFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class SEND_SCAN_RESOLUTION_ENTRY {
        
        private IMAGE_RESOLUTION_TYPE fax_resolutionField;
        
        private bool fax_resolutionFieldSpecified;
        
        public IMAGE_RESOLUTION_TYPE fax_resolution {
            get {
                return this.fax_resolutionField;
            }
            set {
                this.fax_resolutionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_resolutionSpecified {
            get {
                return this.fax_resolutionFieldSpecified;
            }
            set {
                this.fax_resolutionFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class MAIL_INFORMATION_ENTRY {
        
        private string email_subjectField;
        
        private string email_bodyField;
        
        private string ifax_subjectField;
        
        private string ifax_bodyField;
        
        private EMAIL_SELECT_INFORMATION_TYPE information_selectField;
        
        private bool information_selectFieldSpecified;

        public string email_subject {
            get {
                return this.email_subjectField;
            }
            set {
                this.email_subjectField = value;
            }
        }
        
        public string email_body {
            get {
                return this.email_bodyField;
            }
            set {
                this.email_bodyField = value;
            }
        }
        
        public string ifax_subject {
            get {
                return this.ifax_subjectField;
            }
            set {
                this.ifax_subjectField = value;
            }
        }
        
        public string ifax_body {
            get {
                return this.ifax_bodyField;
            }
            set {
                this.ifax_bodyField = value;
            }
        }
        
        public EMAIL_SELECT_INFORMATION_TYPE information_select {
            get {
                return this.information_selectField;
            }
            set {
                this.information_selectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool information_selectSpecified {
            get {
                return this.information_selectFieldSpecified;
            }
            set {
                this.information_selectFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class SEND_AND_STORE_SETTING_ENTRY {
        
        private ON_OFF_TYPE modeField;
        
        private bool modeFieldSpecified;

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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class TIMER_SEND_SETTING_ENTRY {
        
        private ON_OFF_TYPE modeField;
        
        private bool modeFieldSpecified;
        
        private System.DateTime timerField;
        
        private bool timerFieldSpecified;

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
        
        [System.Xml.Serialization.XmlElement(DataType="time")]
        public System.DateTime timer {
            get {
                return this.timerField;
            }
            set {
                this.timerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timerSpecified {
            get {
                return this.timerFieldSpecified;
            }
            set {
                this.timerFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class RECEPTION_SETTING_ENTRY {
        
        private ON_OFF_TYPE fax_polling_receptionField;
        
        private bool fax_polling_receptionFieldSpecified;

        public ON_OFF_TYPE fax_polling_reception {
            get {
                return this.fax_polling_receptionField;
            }
            set {
                this.fax_polling_receptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_polling_receptionSpecified {
            get {
                return this.fax_polling_receptionFieldSpecified;
            }
            set {
                this.fax_polling_receptionFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class SEND_AND_PRINT_SETTING_ENTRY {
        
        private ON_OFF_TYPE modeField;
        
        private bool modeFieldSpecified;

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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class FILE_REGISTER_SETTING_ENTRY {
        
        private SENDING_SIZE_TYPE storing_sizeField;
        
        private bool storing_sizeFieldSpecified;
        
        private string fax_sub_addressField;

        private string fax_sub_address_passwordField;

        public SENDING_SIZE_TYPE storing_size {
            get {
                return this.storing_sizeField;
            }
            set {
                this.storing_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storing_sizeSpecified {
            get {
                return this.storing_sizeFieldSpecified;
            }
            set {
                this.storing_sizeFieldSpecified = value;
            }
        }
        
        public string fax_sub_address {
            get {
                return this.fax_sub_addressField;
            }
            set {
                this.fax_sub_addressField = value;
            }
        }
        
        public string fax_sub_address_password {
            get {
                return this.fax_sub_address_passwordField;
            }
            set {
                this.fax_sub_address_passwordField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class JOB_CHILD_ELEMENT_ENTRY {
        
        private JOB_CHILD_ELEMENT_EMAIL_ENTRY[] email_informationField;
        
        private JOB_CHILD_ELEMENT_FTP_ENTRY[] ftp_informationField;
        
        private JOB_CHILD_ELEMENT_SMB_ENTRY[] smb_informationField;
        
        private JOB_CHILD_ELEMENT_IFAX_ENTRY[] ifax_informationField;
        
        private JOB_CHILD_ELEMENT_FAX_ENTRY[] fax_informationField;
        
        private JOB_CHILD_ELEMENT_BOX_FORM_ENTRY[] box_form_informationField;
        
        private JOB_CHILD_ELEMENT_BOX_IN_ENTRY[] box_in_informationField;
        
        private JOB_CHILD_ELEMENT_BOX_OUT_ENTRY[] box_out_informationField;
        
        private JOB_CHILD_ELEMENT_APPLICATION_ENTRY[] application_informationField;
        
        private JOB_CHILD_ELEMENT_FAX_SERVER_ENTRY fax_server_informationField;

        [System.Xml.Serialization.XmlElementAttribute("email_information")]
        public JOB_CHILD_ELEMENT_EMAIL_ENTRY[] email_information {
            get {
                return this.email_informationField;
            }
            set {
                this.email_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ftp_information")]
        public JOB_CHILD_ELEMENT_FTP_ENTRY[] ftp_information {
            get {
                return this.ftp_informationField;
            }
            set {
                this.ftp_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("smb_information")]
        public JOB_CHILD_ELEMENT_SMB_ENTRY[] smb_information {
            get {
                return this.smb_informationField;
            }
            set {
                this.smb_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ifax_information")]
        public JOB_CHILD_ELEMENT_IFAX_ENTRY[] ifax_information {
            get {
                return this.ifax_informationField;
            }
            set {
                this.ifax_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("fax_information")]
        public JOB_CHILD_ELEMENT_FAX_ENTRY[] fax_information {
            get {
                return this.fax_informationField;
            }
            set {
                this.fax_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("box_form_information")]
        public JOB_CHILD_ELEMENT_BOX_FORM_ENTRY[] box_form_information {
            get {
                return this.box_form_informationField;
            }
            set {
                this.box_form_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("box_in_information")]
        public JOB_CHILD_ELEMENT_BOX_IN_ENTRY[] box_in_information {
            get {
                return this.box_in_informationField;
            }
            set {
                this.box_in_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("box_out_information")]
        public JOB_CHILD_ELEMENT_BOX_OUT_ENTRY[] box_out_information {
            get {
                return this.box_out_informationField;
            }
            set {
                this.box_out_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("application_information")]
        public JOB_CHILD_ELEMENT_APPLICATION_ENTRY[] application_information {
            get {
                return this.application_informationField;
            }
            set {
                this.application_informationField = value;
            }
        }
        
        public JOB_CHILD_ELEMENT_FAX_SERVER_ENTRY fax_server_information {
            get {
                return this.fax_server_informationField;
            }
            set {
                this.fax_server_informationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class JOB_CHILD_ELEMENT_EMAIL_ENTRY {
        
        private string addressField;

        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class JOB_CHILD_ELEMENT_IFAX_ENTRY {
        
        private string addressField;
        
        private IFAX_MODE_TYPE modeField;
        
        private bool modeFieldSpecified;
        
        private IMAGE_RESOLUTION_TYPE[] send_resolutionField;
        
        private IFAX_IMAGE_FILE_FORMAT_TYPE file_formatField;
        
        private bool file_formatFieldSpecified;
        
        private IFAX_SENDING_SIZE_TYPE file_sizeField;
        
        private bool file_sizeFieldSpecified;
        
        private SENDING_MODE_TYPE sending_modeField;
        
        private bool sending_modeFieldSpecified;

        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        public IFAX_MODE_TYPE mode {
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
        
        [System.Xml.Serialization.XmlElementAttribute("send_resolution")]
        public IMAGE_RESOLUTION_TYPE[] send_resolution {
            get {
                return this.send_resolutionField;
            }
            set {
                this.send_resolutionField = value;
            }
        }
        
        public IFAX_IMAGE_FILE_FORMAT_TYPE file_format {
            get {
                return this.file_formatField;
            }
            set {
                this.file_formatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool file_formatSpecified {
            get {
                return this.file_formatFieldSpecified;
            }
            set {
                this.file_formatFieldSpecified = value;
            }
        }
        
        public IFAX_SENDING_SIZE_TYPE file_size {
            get {
                return this.file_sizeField;
            }
            set {
                this.file_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool file_sizeSpecified {
            get {
                return this.file_sizeFieldSpecified;
            }
            set {
                this.file_sizeFieldSpecified = value;
            }
        }
        
        public SENDING_MODE_TYPE sending_mode {
            get {
                return this.sending_modeField;
            }
            set {
                this.sending_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sending_modeSpecified {
            get {
                return this.sending_modeFieldSpecified;
            }
            set {
                this.sending_modeFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class JOB_CHILD_ELEMENT_FAX_ENTRY {
        
        private string fax_numberField;
        
        private int connection_beginning_speedField;
        
        private bool connection_beginning_speedFieldSpecified;
        
        private ON_OFF_TYPE ecmField;
        
        private bool ecmFieldSpecified;
        
        private string fcode_sub_addressField;
        
        private string fcode_passwordField;
        
        private int code_key_idField;
        
        private bool code_key_idFieldSpecified;
        
        private ON_OFF_TYPE code_send_settingField;
        
        private bool code_send_settingFieldSpecified;
        
        private int code_box_numberField;
        
        private bool code_box_numberFieldSpecified;
        
        private ON_OFF_TYPE code_box_settingField;
        
        private bool code_box_settingFieldSpecified;

        public string fax_number {
            get {
                return this.fax_numberField;
            }
            set {
                this.fax_numberField = value;
            }
        }
        
        public int connection_beginning_speed {
            get {
                return this.connection_beginning_speedField;
            }
            set {
                this.connection_beginning_speedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool connection_beginning_speedSpecified {
            get {
                return this.connection_beginning_speedFieldSpecified;
            }
            set {
                this.connection_beginning_speedFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE ecm {
            get {
                return this.ecmField;
            }
            set {
                this.ecmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ecmSpecified {
            get {
                return this.ecmFieldSpecified;
            }
            set {
                this.ecmFieldSpecified = value;
            }
        }
        
        public string fcode_sub_address {
            get {
                return this.fcode_sub_addressField;
            }
            set {
                this.fcode_sub_addressField = value;
            }
        }
        
        public string fcode_password {
            get {
                return this.fcode_passwordField;
            }
            set {
                this.fcode_passwordField = value;
            }
        }
        
        public int code_key_id {
            get {
                return this.code_key_idField;
            }
            set {
                this.code_key_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_key_idSpecified {
            get {
                return this.code_key_idFieldSpecified;
            }
            set {
                this.code_key_idFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE code_send_setting {
            get {
                return this.code_send_settingField;
            }
            set {
                this.code_send_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_send_settingSpecified {
            get {
                return this.code_send_settingFieldSpecified;
            }
            set {
                this.code_send_settingFieldSpecified = value;
            }
        }
        
        public int code_box_number {
            get {
                return this.code_box_numberField;
            }
            set {
                this.code_box_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_box_numberSpecified {
            get {
                return this.code_box_numberFieldSpecified;
            }
            set {
                this.code_box_numberFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE code_box_setting {
            get {
                return this.code_box_settingField;
            }
            set {
                this.code_box_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_box_settingSpecified {
            get {
                return this.code_box_settingFieldSpecified;
            }
            set {
                this.code_box_settingFieldSpecified = value;
            }
        }
    }
}
