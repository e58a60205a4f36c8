namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ALERT_MIB_INFORMATION_ENTRY {

        private int alert_severity_levelfield;

        private bool alert_severity_levelfieldSpecified;

        private int alert_training_levelfield;

        private bool alert_training_levelfieldSpecified;

        private int alert_groupfield;

        private bool alert_groupfieldSpecified;

        private int alert_group_indexfield;

        private bool alert_group_indexfieldSpecified;

        private int alert_locationfield;

        private bool alert_locationfieldSpecified;

        private int alert_codefield;

        private bool alert_codefieldSpecified;

        /// <remarks/>
        public int alert_severity_level {
            get {
                return this.alert_severity_levelfield;
            }
            set {
                this.alert_severity_levelfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool alert_severity_levelSpecified {
            get {
                return this.alert_severity_levelfieldSpecified;
            }
            set {
                this.alert_severity_levelfieldSpecified = value;
            }
        }

        /// <remarks/>
        public int alert_training_level {
            get {
                return this.alert_training_levelfield;
            }
            set {
                this.alert_training_levelfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool alert_training_levelSpecified {
            get {
                return this.alert_training_levelfieldSpecified;
            }
            set {
                this.alert_training_levelfieldSpecified = value;
            }
        }

        /// <remarks/>
        public int alert_group {
            get {
                return this.alert_groupfield;
            }
            set {
                this.alert_groupfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool alert_groupSpecified {
            get {
                return this.alert_groupfieldSpecified;
            }
            set {
                this.alert_groupfieldSpecified = value;
            }
        }

        /// <remarks/>
        public int alert_group_index {
            get {
                return this.alert_group_indexfield;
            }
            set {
                this.alert_group_indexfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool alert_group_indexSpecified {
            get {
                return this.alert_group_indexfieldSpecified;
            }
            set {
                this.alert_group_indexfieldSpecified = value;
            }
        }

        /// <remarks/>
        public int alert_location {
            get {
                return this.alert_locationfield;
            }
            set {
                this.alert_locationfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool alert_locationSpecified {
            get {
                return this.alert_locationfieldSpecified;
            }
            set {
                this.alert_locationfieldSpecified = value;
            }
        }

        /// <remarks/>
        public int alert_code {
            get {
                return this.alert_codefield;
            }
            set {
                this.alert_codefield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool alert_codeSpecified {
            get {
                return this.alert_codefieldSpecified;
            }
            set {
                this.alert_codefieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ALERT_OPTIONAL_INFORMATION_ENTRY {

        private ALERT_OPTIONAL_INFORMATION_TYPE optional_information_typefield;

        private string optional_information_valuefield;

        /// <remarks/>
        public ALERT_OPTIONAL_INFORMATION_TYPE optional_information_type {
            get {
                return this.optional_information_typefield;
            }
            set {
                this.optional_information_typefield = value;
            }
        }

        /// <remarks/>
        public string optional_information_value {
            get {
                return this.optional_information_valuefield;
            }
            set {
                this.optional_information_valuefield = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ALERT_DETAIL_INFORMATION_ENTRY {

        private string status_identifierfield;

        private ALERT_TYPE typefield;

        private int priorityfield;

        private string alert_code_namefield;

        private string alert_descriptionfield;

        private ALERT_OPTIONAL_INFORMATION_ENTRY[] alert_optional_informationfield;

        /// <remarks/>
        public string status_identifier {
            get {
                return this.status_identifierfield;
            }
            set {
                this.status_identifierfield = value;
            }
        }

        /// <remarks/>
        public ALERT_TYPE type {
            get {
                return this.typefield;
            }
            set {
                this.typefield = value;
            }
        }

        /// <remarks/>
        public int priority {
            get {
                return this.priorityfield;
            }
            set {
                this.priorityfield = value;
            }
        }

        /// <remarks/>
        public string alert_code_name {
            get {
                return this.alert_code_namefield;
            }
            set {
                this.alert_code_namefield = value;
            }
        }

        /// <remarks/>
        public string alert_description {
            get {
                return this.alert_descriptionfield;
            }
            set {
                this.alert_descriptionfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("alert_optional_information")]
        public ALERT_OPTIONAL_INFORMATION_ENTRY[] alert_optional_information {
            get {
                return this.alert_optional_informationfield;
            }
            set {
                this.alert_optional_informationfield = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ALERT_INFORMATION_ENTRY {

        private ALERT_DETAIL_INFORMATION_ENTRY alert_informationfield;

        private long timefield;

        private int life_counterfield;

        private bool life_counterfieldSpecified;

        private ALERT_MIB_INFORMATION_ENTRY alert_mib_informationfield;

        private int print_total_counterfield;

        private bool print_total_counterfieldSpecified;

        /// <remarks/>
        public ALERT_DETAIL_INFORMATION_ENTRY alert_information {
            get {
                return this.alert_informationfield;
            }
            set {
                this.alert_informationfield = value;
            }
        }

        /// <remarks/>
        public long time {
            get {
                return this.timefield;
            }
            set {
                this.timefield = value;
            }
        }

        /// <remarks/>
        public int life_counter {
            get {
                return this.life_counterfield;
            }
            set {
                this.life_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool life_counterSpecified {
            get {
                return this.life_counterfieldSpecified;
            }
            set {
                this.life_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public ALERT_MIB_INFORMATION_ENTRY alert_mib_information {
            get {
                return this.alert_mib_informationfield;
            }
            set {
                this.alert_mib_informationfield = value;
            }
        }

        /// <remarks/>
        public int print_total_counter {
            get {
                return this.print_total_counterfield;
            }
            set {
                this.print_total_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_total_counterSpecified {
            get {
                return this.print_total_counterfieldSpecified;
            }
            set {
                this.print_total_counterfieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class NOTIFICATION_EVENT_ENTRY {

        private string device_idfield;

        private ALERT_INFORMATION_ENTRY[] detected_errorsfield;

        private EVENT_TYPE[] detected_eventfield;

        private TONER_LEVEL_ENTRY current_toner_levelfield;

        private long acquired_timefield;

        private string panel_messagefield;

        private TONER_CONFIGURATION_ENTRY[] toner_informationfield;

        /// <remarks/>
        public string device_id {
            get {
                return this.device_idfield;
            }
            set {
                this.device_idfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("detected_errors")]
        public ALERT_INFORMATION_ENTRY[] detected_errors {
            get {
                return this.detected_errorsfield;
            }
            set {
                this.detected_errorsfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("detected_event")]
        public EVENT_TYPE[] detected_event {
            get {
                return this.detected_eventfield;
            }
            set {
                this.detected_eventfield = value;
            }
        }

        /// <remarks/>
        public TONER_LEVEL_ENTRY current_toner_level {
            get {
                return this.current_toner_levelfield;
            }
            set {
                this.current_toner_levelfield = value;
            }
        }

        /// <remarks/>
        public long acquired_time {
            get {
                return this.acquired_timefield;
            }
            set {
                this.acquired_timefield = value;
            }
        }

        /// <remarks/>
        public string panel_message {
            get {
                return this.panel_messagefield;
            }
            set {
                this.panel_messagefield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("toner_information")]
        public TONER_CONFIGURATION_ENTRY[] toner_information {
            get {
                return this.toner_informationfield;
            }
            set {
                this.toner_informationfield = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class REPORT_ENTRY {

        private string device_idfield;

        private REPORT_TYPE report_typefield;

        private REPORT_FORMAT_TYPE formatfield;

        private string upload_urlfield;

        private string[] urlfield;

        /// <remarks/>
        public string device_id {
            get {
                return this.device_idfield;
            }
            set {
                this.device_idfield = value;
            }
        }

        /// <remarks/>
        public REPORT_TYPE report_type {
            get {
                return this.report_typefield;
            }
            set {
                this.report_typefield = value;
            }
        }

        /// <remarks/>
        public REPORT_FORMAT_TYPE format {
            get {
                return this.formatfield;
            }
            set {
                this.formatfield = value;
            }
        }

        /// <remarks/>
        public string upload_url {
            get {
                return this.upload_urlfield;
            }
            set {
                this.upload_urlfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("url")]
        public string[] url {
            get {
                return this.urlfield;
            }
            set {
                this.urlfield = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PANEL_SCREEN_ENTRY {

        private string device_idfield;

        private string upload_urlfield;

        private string urlfield;

        /// <remarks/>
        public string device_id {
            get {
                return this.device_idfield;
            }
            set {
                this.device_idfield = value;
            }
        }

        /// <remarks/>
        public string upload_url {
            get {
                return this.upload_urlfield;
            }
            set {
                this.upload_urlfield = value;
            }
        }

        /// <remarks/>
        public string url {
            get {
                return this.urlfield;
            }
            set {
                this.urlfield = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class COVERAGE_PERIOD_ENTRY {

        private long start_datefield;

        private long end_datefield;

        /// <remarks/>
        public long start_date {
            get {
                return this.start_datefield;
            }
            set {
                this.start_datefield = value;
            }
        }

        /// <remarks/>
        public long end_date {
            get {
                return this.end_datefield;
            }
            set {
                this.end_datefield = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class COVERAGE_DATA_ENTRY {

        private uint averagefield;

        private uint usage_pagefield;

        /// <remarks/>
        public uint average {
            get {
                return this.averagefield;
            }
            set {
                this.averagefield = value;
            }
        }

        /// <remarks/>
        public uint usage_page {
            get {
                return this.usage_pagefield;
            }
            set {
                this.usage_pagefield = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class COVERAGE_COLOR_ENTRY {

        private COVERAGE_DATA_ENTRY black_totalfield;

        private COVERAGE_DATA_ENTRY black_colorfield;

        private COVERAGE_DATA_ENTRY black_monochromefield;

        private COVERAGE_DATA_ENTRY cyanfield;

        private COVERAGE_DATA_ENTRY magentafield;

        private COVERAGE_DATA_ENTRY yellowfield;

        /// <remarks/>
        public COVERAGE_DATA_ENTRY black_total {
            get {
                return this.black_totalfield;
            }
            set {
                this.black_totalfield = value;
            }
        }

        /// <remarks/>
        public COVERAGE_DATA_ENTRY black_color {
            get {
                return this.black_colorfield;
            }
            set {
                this.black_colorfield = value;
            }
        }

        /// <remarks/>
        public COVERAGE_DATA_ENTRY black_monochrome {
            get {
                return this.black_monochromefield;
            }
            set {
                this.black_monochromefield = value;
            }
        }

        /// <remarks/>
        public COVERAGE_DATA_ENTRY cyan {
            get {
                return this.cyanfield;
            }
            set {
                this.cyanfield = value;
            }
        }

        /// <remarks/>
        public COVERAGE_DATA_ENTRY magenta {
            get {
                return this.magentafield;
            }
            set {
                this.magentafield = value;
            }
        }

        /// <remarks/>
        public COVERAGE_DATA_ENTRY yellow {
            get {
                return this.yellowfield;
            }
            set {
                this.yellowfield = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class COVERAGE_TYPE_ENTRY {

        private COVERAGE_COLOR_ENTRY totalfield;

        private COVERAGE_COLOR_ENTRY copyfield;

        private COVERAGE_COLOR_ENTRY printerfield;

        private COVERAGE_COLOR_ENTRY faxfield;

        /// <remarks/>
        public COVERAGE_COLOR_ENTRY total {
            get {
                return this.totalfield;
            }
            set {
                this.totalfield = value;
            }
        }

        /// <remarks/>
        public COVERAGE_COLOR_ENTRY copy {
            get {
                return this.copyfield;
            }
            set {
                this.copyfield = value;
            }
        }

        /// <remarks/>
        public COVERAGE_COLOR_ENTRY printer {
            get {
                return this.printerfield;
            }
            set {
                this.printerfield = value;
            }
        }

        /// <remarks/>
        public COVERAGE_COLOR_ENTRY fax {
            get {
                return this.faxfield;
            }
            set {
                this.faxfield = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class COVERAGE_INFORMATION_ENTRY {

        private COVERAGE_TYPE_ENTRY valuefield;

        private COVERAGE_PERIOD_ENTRY periodfield;

        /// <remarks/>
        public COVERAGE_TYPE_ENTRY value {
            get {
                return this.valuefield;
            }
            set {
                this.valuefield = value;
            }
        }

        /// <remarks/>
        public COVERAGE_PERIOD_ENTRY period {
            get {
                return this.periodfield;
            }
            set {
                this.periodfield = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TONER_STATUS_ENTRY {

        private int levelfield;

        private bool levelfieldSpecified;

        private WASTE_TONER_STATUS_TYPE waste_toner_statusfield;

        private bool waste_toner_statusfieldSpecified;

        private TONER_EXIST_TYPE existfield;

        private bool existfieldSpecified;

        /// <remarks/>
        public int level {
            get {
                return this.levelfield;
            }
            set {
                this.levelfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool levelSpecified {
            get {
                return this.levelfieldSpecified;
            }
            set {
                this.levelfieldSpecified = value;
            }
        }

        /// <remarks/>
        public WASTE_TONER_STATUS_TYPE waste_toner_status {
            get {
                return this.waste_toner_statusfield;
            }
            set {
                this.waste_toner_statusfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool waste_toner_statusSpecified {
            get {
                return this.waste_toner_statusfieldSpecified;
            }
            set {
                this.waste_toner_statusfieldSpecified = value;
            }
        }

        /// <remarks/>
        public TONER_EXIST_TYPE exist {
            get {
                return this.existfield;
            }
            set {
                this.existfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool existSpecified {
            get {
                return this.existfieldSpecified;
            }
            set {
                this.existfieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TONER_INFORMATION_ENTRY {

        private TONER_TYPE typefield;

        private string namefield;

        private TONER_STATUS_ENTRY statusfield;

        /// <remarks/>
        public TONER_TYPE type {
            get {
                return this.typefield;
            }
            set {
                this.typefield = value;
            }
        }

        /// <remarks/>
        public string name {
            get {
                return this.namefield;
            }
            set {
                this.namefield = value;
            }
        }

        /// <remarks/>
        public TONER_STATUS_ENTRY status {
            get {
                return this.statusfield;
            }
            set {
                this.statusfield = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CONSUMABLE_ENTRY {

        private string device_idfield;

        private long timefield;

        private TONER_INFORMATION_ENTRY[] toner_informationfield;

        private COVERAGE_INFORMATION_ENTRY coverage_informationfield;

        /// <remarks/>
        public string device_id {
            get {
                return this.device_idfield;
            }
            set {
                this.device_idfield = value;
            }
        }

        /// <remarks/>
        public long time {
            get {
                return this.timefield;
            }
            set {
                this.timefield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("toner_information")]
        public TONER_INFORMATION_ENTRY[] toner_information {
            get {
                return this.toner_informationfield;
            }
            set {
                this.toner_informationfield = value;
            }
        }

        /// <remarks/>
        public COVERAGE_INFORMATION_ENTRY coverage_information {
            get {
                return this.coverage_informationfield;
            }
            set {
                this.coverage_informationfield = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class STACKER_UNIT_COUNTER {

        private uint finisher_counterfield;

        private bool finisher_counterfieldSpecified;

        private uint punch_counterfield;

        private bool punch_counterfieldSpecified;

        private uint staple_counterfield;

        private bool staple_counterfieldSpecified;

        private uint booklet_counterfield;

        private bool booklet_counterfieldSpecified;

        private uint finisher_main_tray_counterfield;

        private bool finisher_main_tray_counterfieldSpecified;

        private uint double_fold_counterfield;

        private bool double_fold_counterfieldSpecified;

        private uint triple_fold_counterfield;

        private bool triple_fold_counterfieldSpecified;

        /// <remarks/>
        public uint finisher_counter {
            get {
                return this.finisher_counterfield;
            }
            set {
                this.finisher_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool finisher_counterSpecified {
            get {
                return this.finisher_counterfieldSpecified;
            }
            set {
                this.finisher_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint punch_counter {
            get {
                return this.punch_counterfield;
            }
            set {
                this.punch_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool punch_counterSpecified {
            get {
                return this.punch_counterfieldSpecified;
            }
            set {
                this.punch_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint staple_counter {
            get {
                return this.staple_counterfield;
            }
            set {
                this.staple_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staple_counterSpecified {
            get {
                return this.staple_counterfieldSpecified;
            }
            set {
                this.staple_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint booklet_counter {
            get {
                return this.booklet_counterfield;
            }
            set {
                this.booklet_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool booklet_counterSpecified {
            get {
                return this.booklet_counterfieldSpecified;
            }
            set {
                this.booklet_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint finisher_main_tray_counter {
            get {
                return this.finisher_main_tray_counterfield;
            }
            set {
                this.finisher_main_tray_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool finisher_main_tray_counterSpecified {
            get {
                return this.finisher_main_tray_counterfieldSpecified;
            }
            set {
                this.finisher_main_tray_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint double_fold_counter {
            get {
                return this.double_fold_counterfield;
            }
            set {
                this.double_fold_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool double_fold_counterSpecified {
            get {
                return this.double_fold_counterfieldSpecified;
            }
            set {
                this.double_fold_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint triple_fold_counter {
            get {
                return this.triple_fold_counterfield;
            }
            set {
                this.triple_fold_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool triple_fold_counterSpecified {
            get {
                return this.triple_fold_counterfieldSpecified;
            }
            set {
                this.triple_fold_counterfieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class INPUT_UNIT_COUNTER {

        private uint dp_single_side_counterfield;

        private bool dp_single_side_counterfieldSpecified;

        private uint dp_both_sides_inversion_counterfield;

        private bool dp_both_sides_inversion_counterfieldSpecified;

        private uint dp_both_sides_simultaneity_counterfield;

        private bool dp_both_sides_simultaneity_counterfieldSpecified;

        /// <remarks/>
        public uint dp_single_side_counter {
            get {
                return this.dp_single_side_counterfield;
            }
            set {
                this.dp_single_side_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dp_single_side_counterSpecified {
            get {
                return this.dp_single_side_counterfieldSpecified;
            }
            set {
                this.dp_single_side_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint dp_both_sides_inversion_counter {
            get {
                return this.dp_both_sides_inversion_counterfield;
            }
            set {
                this.dp_both_sides_inversion_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dp_both_sides_inversion_counterSpecified {
            get {
                return this.dp_both_sides_inversion_counterfieldSpecified;
            }
            set {
                this.dp_both_sides_inversion_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint dp_both_sides_simultaneity_counter {
            get {
                return this.dp_both_sides_simultaneity_counterfield;
            }
            set {
                this.dp_both_sides_simultaneity_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dp_both_sides_simultaneity_counterSpecified {
            get {
                return this.dp_both_sides_simultaneity_counterfieldSpecified;
            }
            set {
                this.dp_both_sides_simultaneity_counterfieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FEEDER_UNIT_COUNTER {

        private uint mpt_counterfield;

        private bool mpt_counterfieldSpecified;

        private uint cass_1_counterfield;

        private bool cass_1_counterfieldSpecified;

        private uint cass_2_counterfield;

        private bool cass_2_counterfieldSpecified;

        private uint cass_3_counterfield;

        private bool cass_3_counterfieldSpecified;

        private uint cass_4_counterfield;

        private bool cass_4_counterfieldSpecified;

        private uint cass_5_counterfield;

        private bool cass_5_counterfieldSpecified;

        private uint cass_6_counterfield;

        private bool cass_6_counterfieldSpecified;

        private uint cass_7_counterfield;

        private bool cass_7_counterfieldSpecified;

        private uint duplex_counterfield;

        private bool duplex_counterfieldSpecified;

        private uint lpf_counterfield;

        private bool lpf_counterfieldSpecified;

        /// <remarks/>
        public uint mpt_counter {
            get {
                return this.mpt_counterfield;
            }
            set {
                this.mpt_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mpt_counterSpecified {
            get {
                return this.mpt_counterfieldSpecified;
            }
            set {
                this.mpt_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint cass_1_counter {
            get {
                return this.cass_1_counterfield;
            }
            set {
                this.cass_1_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cass_1_counterSpecified {
            get {
                return this.cass_1_counterfieldSpecified;
            }
            set {
                this.cass_1_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint cass_2_counter {
            get {
                return this.cass_2_counterfield;
            }
            set {
                this.cass_2_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cass_2_counterSpecified {
            get {
                return this.cass_2_counterfieldSpecified;
            }
            set {
                this.cass_2_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint cass_3_counter {
            get {
                return this.cass_3_counterfield;
            }
            set {
                this.cass_3_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cass_3_counterSpecified {
            get {
                return this.cass_3_counterfieldSpecified;
            }
            set {
                this.cass_3_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint cass_4_counter {
            get {
                return this.cass_4_counterfield;
            }
            set {
                this.cass_4_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cass_4_counterSpecified {
            get {
                return this.cass_4_counterfieldSpecified;
            }
            set {
                this.cass_4_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint cass_5_counter {
            get {
                return this.cass_5_counterfield;
            }
            set {
                this.cass_5_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cass_5_counterSpecified {
            get {
                return this.cass_5_counterfieldSpecified;
            }
            set {
                this.cass_5_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint cass_6_counter {
            get {
                return this.cass_6_counterfield;
            }
            set {
                this.cass_6_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cass_6_counterSpecified {
            get {
                return this.cass_6_counterfieldSpecified;
            }
            set {
                this.cass_6_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint cass_7_counter {
            get {
                return this.cass_7_counterfield;
            }
            set {
                this.cass_7_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cass_7_counterSpecified {
            get {
                return this.cass_7_counterfieldSpecified;
            }
            set {
                this.cass_7_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint duplex_counter {
            get {
                return this.duplex_counterfield;
            }
            set {
                this.duplex_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool duplex_counterSpecified {
            get {
                return this.duplex_counterfieldSpecified;
            }
            set {
                this.duplex_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint lpf_counter {
            get {
                return this.lpf_counterfield;
            }
            set {
                this.lpf_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lpf_counterSpecified {
            get {
                return this.lpf_counterfieldSpecified;
            }
            set {
                this.lpf_counterfieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MAINTENANCE_UNIT_COUNTER {

        private uint maintenance_kit_a_counterfield;

        private bool maintenance_kit_a_counterfieldSpecified;

        private uint maintenance_kit_b_counterfield;

        private bool maintenance_kit_b_counterfieldSpecified;

        private uint maintenance_kit_c_counterfield;

        private bool maintenance_kit_c_counterfieldSpecified;

        private uint maintenance_kit_d_counterfield;

        private bool maintenance_kit_d_counterfieldSpecified;

        private uint maintenance_kit_e_counterfield;

        private bool maintenance_kit_e_counterfieldSpecified;

        /// <remarks/>
        public uint maintenance_kit_a_counter {
            get {
                return this.maintenance_kit_a_counterfield;
            }
            set {
                this.maintenance_kit_a_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maintenance_kit_a_counterSpecified {
            get {
                return this.maintenance_kit_a_counterfieldSpecified;
            }
            set {
                this.maintenance_kit_a_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint maintenance_kit_b_counter {
            get {
                return this.maintenance_kit_b_counterfield;
            }
            set {
                this.maintenance_kit_b_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maintenance_kit_b_counterSpecified {
            get {
                return this.maintenance_kit_b_counterfieldSpecified;
            }
            set {
                this.maintenance_kit_b_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint maintenance_kit_c_counter {
            get {
                return this.maintenance_kit_c_counterfield;
            }
            set {
                this.maintenance_kit_c_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maintenance_kit_c_counterSpecified {
            get {
                return this.maintenance_kit_c_counterfieldSpecified;
            }
            set {
                this.maintenance_kit_c_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint maintenance_kit_d_counter {
            get {
                return this.maintenance_kit_d_counterfield;
            }
            set {
                this.maintenance_kit_d_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maintenance_kit_d_counterSpecified {
            get {
                return this.maintenance_kit_d_counterfieldSpecified;
            }
            set {
                this.maintenance_kit_d_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint maintenance_kit_e_counter {
            get {
                return this.maintenance_kit_e_counterfield;
            }
            set {
                this.maintenance_kit_e_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maintenance_kit_e_counterSpecified {
            get {
                return this.maintenance_kit_e_counterfieldSpecified;
            }
            set {
                this.maintenance_kit_e_counterfieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DEFAULT_UNIT_COUNTER {

        private uint developer_k_counterfield;

        private bool developer_k_counterfieldSpecified;

        private uint developer_c_counterfield;

        private bool developer_c_counterfieldSpecified;

        private uint developer_m_counterfield;

        private bool developer_m_counterfieldSpecified;

        private uint developer_y_counterfield;

        private bool developer_y_counterfieldSpecified;

        private uint drum_k_counterfield;

        private bool drum_k_counterfieldSpecified;

        private uint drum_c_counterfield;

        private bool drum_c_counterfieldSpecified;

        private uint drum_m_counterfield;

        private bool drum_m_counterfieldSpecified;

        private uint drum_y_counterfield;

        private bool drum_y_counterfieldSpecified;

        private uint fuser_counterfield;

        private bool fuser_counterfieldSpecified;

        private uint intermediate_transfer_counterfield;

        private bool intermediate_transfer_counterfieldSpecified;

        private uint second_transfer_counterfield;

        private bool second_transfer_counterfieldSpecified;

        private uint separate_belt_counterfield;

        private bool separate_belt_counterfieldSpecified;

        private uint charger_k_counterfield;

        private bool charger_k_counterfieldSpecified;

        private uint charger_c_counterfield;

        private bool charger_c_counterfieldSpecified;

        private uint charger_m_counterfield;

        private bool charger_m_counterfieldSpecified;

        private uint charger_y_counterfield;

        private bool charger_y_counterfieldSpecified;

        /// <remarks/>
        public uint developer_k_counter {
            get {
                return this.developer_k_counterfield;
            }
            set {
                this.developer_k_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool developer_k_counterSpecified {
            get {
                return this.developer_k_counterfieldSpecified;
            }
            set {
                this.developer_k_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint developer_c_counter {
            get {
                return this.developer_c_counterfield;
            }
            set {
                this.developer_c_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool developer_c_counterSpecified {
            get {
                return this.developer_c_counterfieldSpecified;
            }
            set {
                this.developer_c_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint developer_m_counter {
            get {
                return this.developer_m_counterfield;
            }
            set {
                this.developer_m_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool developer_m_counterSpecified {
            get {
                return this.developer_m_counterfieldSpecified;
            }
            set {
                this.developer_m_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint developer_y_counter {
            get {
                return this.developer_y_counterfield;
            }
            set {
                this.developer_y_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool developer_y_counterSpecified {
            get {
                return this.developer_y_counterfieldSpecified;
            }
            set {
                this.developer_y_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint drum_k_counter {
            get {
                return this.drum_k_counterfield;
            }
            set {
                this.drum_k_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool drum_k_counterSpecified {
            get {
                return this.drum_k_counterfieldSpecified;
            }
            set {
                this.drum_k_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint drum_c_counter {
            get {
                return this.drum_c_counterfield;
            }
            set {
                this.drum_c_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool drum_c_counterSpecified {
            get {
                return this.drum_c_counterfieldSpecified;
            }
            set {
                this.drum_c_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint drum_m_counter {
            get {
                return this.drum_m_counterfield;
            }
            set {
                this.drum_m_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool drum_m_counterSpecified {
            get {
                return this.drum_m_counterfieldSpecified;
            }
            set {
                this.drum_m_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint drum_y_counter {
            get {
                return this.drum_y_counterfield;
            }
            set {
                this.drum_y_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool drum_y_counterSpecified {
            get {
                return this.drum_y_counterfieldSpecified;
            }
            set {
                this.drum_y_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint fuser_counter {
            get {
                return this.fuser_counterfield;
            }
            set {
                this.fuser_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fuser_counterSpecified {
            get {
                return this.fuser_counterfieldSpecified;
            }
            set {
                this.fuser_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint intermediate_transfer_counter {
            get {
                return this.intermediate_transfer_counterfield;
            }
            set {
                this.intermediate_transfer_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool intermediate_transfer_counterSpecified {
            get {
                return this.intermediate_transfer_counterfieldSpecified;
            }
            set {
                this.intermediate_transfer_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint second_transfer_counter {
            get {
                return this.second_transfer_counterfield;
            }
            set {
                this.second_transfer_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool second_transfer_counterSpecified {
            get {
                return this.second_transfer_counterfieldSpecified;
            }
            set {
                this.second_transfer_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint separate_belt_counter {
            get {
                return this.separate_belt_counterfield;
            }
            set {
                this.separate_belt_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool separate_belt_counterSpecified {
            get {
                return this.separate_belt_counterfieldSpecified;
            }
            set {
                this.separate_belt_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint charger_k_counter {
            get {
                return this.charger_k_counterfield;
            }
            set {
                this.charger_k_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool charger_k_counterSpecified {
            get {
                return this.charger_k_counterfieldSpecified;
            }
            set {
                this.charger_k_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint charger_c_counter {
            get {
                return this.charger_c_counterfield;
            }
            set {
                this.charger_c_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool charger_c_counterSpecified {
            get {
                return this.charger_c_counterfieldSpecified;
            }
            set {
                this.charger_c_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint charger_m_counter {
            get {
                return this.charger_m_counterfield;
            }
            set {
                this.charger_m_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool charger_m_counterSpecified {
            get {
                return this.charger_m_counterfieldSpecified;
            }
            set {
                this.charger_m_counterfieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint charger_y_counter {
            get {
                return this.charger_y_counterfield;
            }
            set {
                this.charger_y_counterfield = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool charger_y_counterSpecified {
            get {
                return this.charger_y_counterfieldSpecified;
            }
            set {
                this.charger_y_counterfieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DEVICE_UNIT_COUNTER_ENTRY {

        private DEFAULT_UNIT_COUNTER default_unit_counterfield;

        private MAINTENANCE_UNIT_COUNTER maintenance_counterfield;

        private FEEDER_UNIT_COUNTER feeder_unit_counterfield;

        private INPUT_UNIT_COUNTER input_unit_counterfield;

        private STACKER_UNIT_COUNTER stacker_unit_counterfield;

        /// <remarks/>
        public DEFAULT_UNIT_COUNTER default_unit_counter {
            get {
                return this.default_unit_counterfield;
            }
            set {
                this.default_unit_counterfield = value;
            }
        }

        /// <remarks/>
        public MAINTENANCE_UNIT_COUNTER maintenance_counter {
            get {
                return this.maintenance_counterfield;
            }
            set {
                this.maintenance_counterfield = value;
            }
        }

        /// <remarks/>
        public FEEDER_UNIT_COUNTER feeder_unit_counter {
            get {
                return this.feeder_unit_counterfield;
            }
            set {
                this.feeder_unit_counterfield = value;
            }
        }

        /// <remarks/>
        public INPUT_UNIT_COUNTER input_unit_counter {
            get {
                return this.input_unit_counterfield;
            }
            set {
                this.input_unit_counterfield = value;
            }
        }

        /// <remarks/>
        public STACKER_UNIT_COUNTER stacker_unit_counter {
            get {
                return this.stacker_unit_counterfield;
            }
            set {
                this.stacker_unit_counterfield = value;
            }
        }
    }
}
