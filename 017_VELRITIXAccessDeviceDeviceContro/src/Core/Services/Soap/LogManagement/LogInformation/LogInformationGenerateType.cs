namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information", IsNullable = false)]
    public partial class get_service_informationRequest
    {
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public partial class LOG_ACCUMULATION_EVENT_ENTRY
    {

        private string serial_numberField;

        private LOG_TYPE typeField;

        public string serial_number
        {
            get
            {
                return this.serial_numberField;
            }
            set
            {
                this.serial_numberField = value;
            }
        }

        public LOG_TYPE type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
    }



    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public partial class SECURITY_COMMUNICATION_INSPECTION_LOG_ENTRY
    {

        private uint idField;

        private SECURITY_COMMUNICATION_LOG_TYPE communication_typeField;

        private DATE_TIME_ENTRY failure_timeField;

        private int failure_countField;

        private string ip_addressField;

        public uint id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public SECURITY_COMMUNICATION_LOG_TYPE communication_type
        {
            get
            {
                return this.communication_typeField;
            }
            set
            {
                this.communication_typeField = value;
            }
        }

        public DATE_TIME_ENTRY failure_time
        {
            get
            {
                return this.failure_timeField;
            }
            set
            {
                this.failure_timeField = value;
            }
        }

        public int failure_count
        {
            get
            {
                return this.failure_countField;
            }
            set
            {
                this.failure_countField = value;
            }
        }

        public string ip_address
        {
            get
            {
                return this.ip_addressField;
            }
            set
            {
                this.ip_addressField = value;
            }
        }
    }



    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public partial class DATE_TIME_ENTRY
    {

        private int secondField;

        private int minuteField;

        private int hourField;

        private int dayField;

        private int monthField;

        private int yearField;

        private int wdayField;

        private int ydayField;

        private int is_dstField;

        private int time_zoneField;

        public int second
        {
            get
            {
                return this.secondField;
            }
            set
            {
                this.secondField = value;
            }
        }

        public int minute
        {
            get
            {
                return this.minuteField;
            }
            set
            {
                this.minuteField = value;
            }
        }

        public int hour
        {
            get
            {
                return this.hourField;
            }
            set
            {
                this.hourField = value;
            }
        }

        public int day
        {
            get
            {
                return this.dayField;
            }
            set
            {
                this.dayField = value;
            }
        }

        public int month
        {
            get
            {
                return this.monthField;
            }
            set
            {
                this.monthField = value;
            }
        }

        public int year
        {
            get
            {
                return this.yearField;
            }
            set
            {
                this.yearField = value;
            }
        }

        public int wday
        {
            get
            {
                return this.wdayField;
            }
            set
            {
                this.wdayField = value;
            }
        }

        public int yday
        {
            get
            {
                return this.ydayField;
            }
            set
            {
                this.ydayField = value;
            }
        }

        public int is_dst
        {
            get
            {
                return this.is_dstField;
            }
            set
            {
                this.is_dstField = value;
            }
        }

        public int time_zone
        {
            get
            {
                return this.time_zoneField;
            }
            set
            {
                this.time_zoneField = value;
            }
        }
    }



    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public partial class OPERATION_INSPECTION_LOG_ENTRY
    {

        private uint idField;

        private DATE_TIME_ENTRY change_timeField;

        private int change_counterField;

        private string operation_executioner_login_idField;

        private string operation_executioner_domain_nameField;

        private OPERATION_INSPECTION_LOG_TYPE log_typeField;

        private VERSION_INFORMATION_TYPE firmware_typeField;

        private bool firmware_typeFieldSpecified;

        private string versionField;

        private OPTION_KIT_TYPE option_kit_typeField;

        private bool option_kit_typeFieldSpecified;

        private TONER_TYPE toner_typeField;

        private bool toner_typeFieldSpecified;

        private OPERATION_INSPECTION_LOG_SETTING_ITEM_TYPE setting_itemField;

        private bool setting_itemFieldSpecified;

        private OPERATION_INSPECTION_LOG_OPERATION_TYPE operation_typeField;

        private bool operation_typeFieldSpecified;

        private OPERATION_INSPECTION_LOG_OPERATION_RESULT_TYPE operation_resultField;

        private bool operation_resultFieldSpecified;

        private OPERATION_INSPECTION_LOG_BOX_OPERATION_TYPE box_operation_typeField;

        private bool box_operation_typeFieldSpecified;

        private OPERATION_INSPECTION_LOG_BOX_TYPE box_kindField;

        private bool box_kindFieldSpecified;

        private int box_numberField;

        private bool box_numberFieldSpecified;

        private string box_document_nameField;

        private OPERATION_INSPECTION_LOG_USER_OPERATION_TYPE user_information_operation_typeField;

        private bool user_information_operation_typeFieldSpecified;

        private string user_information_login_nameField;

        private string fax_memory_forward_nameField;

        private uint job_numberField;

        private bool job_numberFieldSpecified;

        private OPERATION_INSPECTION_LOG_IMPORT_DATA_TYPE import_operation_typeField;

        private bool import_operation_typeFieldSpecified;

        public uint id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public DATE_TIME_ENTRY change_time
        {
            get
            {
                return this.change_timeField;
            }
            set
            {
                this.change_timeField = value;
            }
        }

        public int change_counter
        {
            get
            {
                return this.change_counterField;
            }
            set
            {
                this.change_counterField = value;
            }
        }

        public string operation_executioner_login_id
        {
            get
            {
                return this.operation_executioner_login_idField;
            }
            set
            {
                this.operation_executioner_login_idField = value;
            }
        }

        public string operation_executioner_domain_name
        {
            get
            {
                return this.operation_executioner_domain_nameField;
            }
            set
            {
                this.operation_executioner_domain_nameField = value;
            }
        }

        public OPERATION_INSPECTION_LOG_TYPE log_type
        {
            get
            {
                return this.log_typeField;
            }
            set
            {
                this.log_typeField = value;
            }
        }

        public VERSION_INFORMATION_TYPE firmware_type
        {
            get
            {
                return this.firmware_typeField;
            }
            set
            {
                this.firmware_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool firmware_typeSpecified
        {
            get
            {
                return this.firmware_typeFieldSpecified;
            }
            set
            {
                this.firmware_typeFieldSpecified = value;
            }
        }

        public string version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        public OPTION_KIT_TYPE option_kit_type
        {
            get
            {
                return this.option_kit_typeField;
            }
            set
            {
                this.option_kit_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool option_kit_typeSpecified
        {
            get
            {
                return this.option_kit_typeFieldSpecified;
            }
            set
            {
                this.option_kit_typeFieldSpecified = value;
            }
        }

        public TONER_TYPE toner_type
        {
            get
            {
                return this.toner_typeField;
            }
            set
            {
                this.toner_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toner_typeSpecified
        {
            get
            {
                return this.toner_typeFieldSpecified;
            }
            set
            {
                this.toner_typeFieldSpecified = value;
            }
        }

        public OPERATION_INSPECTION_LOG_SETTING_ITEM_TYPE setting_item
        {
            get
            {
                return this.setting_itemField;
            }
            set
            {
                this.setting_itemField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setting_itemSpecified
        {
            get
            {
                return this.setting_itemFieldSpecified;
            }
            set
            {
                this.setting_itemFieldSpecified = value;
            }
        }

        public OPERATION_INSPECTION_LOG_OPERATION_TYPE operation_type
        {
            get
            {
                return this.operation_typeField;
            }
            set
            {
                this.operation_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool operation_typeSpecified
        {
            get
            {
                return this.operation_typeFieldSpecified;
            }
            set
            {
                this.operation_typeFieldSpecified = value;
            }
        }

        public OPERATION_INSPECTION_LOG_OPERATION_RESULT_TYPE operation_result
        {
            get
            {
                return this.operation_resultField;
            }
            set
            {
                this.operation_resultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool operation_resultSpecified
        {
            get
            {
                return this.operation_resultFieldSpecified;
            }
            set
            {
                this.operation_resultFieldSpecified = value;
            }
        }

        public OPERATION_INSPECTION_LOG_BOX_OPERATION_TYPE box_operation_type
        {
            get
            {
                return this.box_operation_typeField;
            }
            set
            {
                this.box_operation_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool box_operation_typeSpecified
        {
            get
            {
                return this.box_operation_typeFieldSpecified;
            }
            set
            {
                this.box_operation_typeFieldSpecified = value;
            }
        }

        public OPERATION_INSPECTION_LOG_BOX_TYPE box_kind
        {
            get
            {
                return this.box_kindField;
            }
            set
            {
                this.box_kindField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool box_kindSpecified
        {
            get
            {
                return this.box_kindFieldSpecified;
            }
            set
            {
                this.box_kindFieldSpecified = value;
            }
        }

        public int box_number
        {
            get
            {
                return this.box_numberField;
            }
            set
            {
                this.box_numberField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool box_numberSpecified
        {
            get
            {
                return this.box_numberFieldSpecified;
            }
            set
            {
                this.box_numberFieldSpecified = value;
            }
        }

        public string box_document_name
        {
            get
            {
                return this.box_document_nameField;
            }
            set
            {
                this.box_document_nameField = value;
            }
        }

        public OPERATION_INSPECTION_LOG_USER_OPERATION_TYPE user_information_operation_type
        {
            get
            {
                return this.user_information_operation_typeField;
            }
            set
            {
                this.user_information_operation_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool user_information_operation_typeSpecified
        {
            get
            {
                return this.user_information_operation_typeFieldSpecified;
            }
            set
            {
                this.user_information_operation_typeFieldSpecified = value;
            }
        }

        public string user_information_login_name
        {
            get
            {
                return this.user_information_login_nameField;
            }
            set
            {
                this.user_information_login_nameField = value;
            }
        }

        public string fax_memory_forward_name
        {
            get
            {
                return this.fax_memory_forward_nameField;
            }
            set
            {
                this.fax_memory_forward_nameField = value;
            }
        }

        public uint job_number
        {
            get
            {
                return this.job_numberField;
            }
            set
            {
                this.job_numberField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool job_numberSpecified
        {
            get
            {
                return this.job_numberFieldSpecified;
            }
            set
            {
                this.job_numberFieldSpecified = value;
            }
        }

        public OPERATION_INSPECTION_LOG_IMPORT_DATA_TYPE import_operation_type
        {
            get
            {
                return this.import_operation_typeField;
            }
            set
            {
                this.import_operation_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool import_operation_typeSpecified
        {
            get
            {
                return this.import_operation_typeFieldSpecified;
            }
            set
            {
                this.import_operation_typeFieldSpecified = value;
            }
        }
    }



    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public partial class ACCESS_INSPECTION_LOG_ENTRY
    {

        private uint idField;

        private ACCESS_INSPECTION_LOG_AUTHENTICATION_TYPE authentication_modeField;

        private string login_idField;

        private string domain_nameField;

        private DATE_TIME_ENTRY login_timeField;

        private ACCESS_INSPECTION_LOG_LOGIN_TYPE login_typeField;

        private bool login_typeFieldSpecified;

        private ACCESS_INSPECTION_LOG_LOGIN_RESULT_TYPE login_resultField;

        private bool login_resultFieldSpecified;

        private DATE_TIME_ENTRY logout_timeField;

        private ACCESS_INSPECTION_LOG_LOGOUT_TYPE logout_typeField;

        private bool logout_typeFieldSpecified;

        public uint id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public ACCESS_INSPECTION_LOG_AUTHENTICATION_TYPE authentication_mode
        {
            get
            {
                return this.authentication_modeField;
            }
            set
            {
                this.authentication_modeField = value;
            }
        }

        public string login_id
        {
            get
            {
                return this.login_idField;
            }
            set
            {
                this.login_idField = value;
            }
        }

        public string domain_name
        {
            get
            {
                return this.domain_nameField;
            }
            set
            {
                this.domain_nameField = value;
            }
        }

        public DATE_TIME_ENTRY login_time
        {
            get
            {
                return this.login_timeField;
            }
            set
            {
                this.login_timeField = value;
            }
        }

        public ACCESS_INSPECTION_LOG_LOGIN_TYPE login_type
        {
            get
            {
                return this.login_typeField;
            }
            set
            {
                this.login_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool login_typeSpecified
        {
            get
            {
                return this.login_typeFieldSpecified;
            }
            set
            {
                this.login_typeFieldSpecified = value;
            }
        }

        public ACCESS_INSPECTION_LOG_LOGIN_RESULT_TYPE login_result
        {
            get
            {
                return this.login_resultField;
            }
            set
            {
                this.login_resultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool login_resultSpecified
        {
            get
            {
                return this.login_resultFieldSpecified;
            }
            set
            {
                this.login_resultFieldSpecified = value;
            }
        }

        public DATE_TIME_ENTRY logout_time
        {
            get
            {
                return this.logout_timeField;
            }
            set
            {
                this.logout_timeField = value;
            }
        }

        public ACCESS_INSPECTION_LOG_LOGOUT_TYPE logout_type
        {
            get
            {
                return this.logout_typeField;
            }
            set
            {
                this.logout_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool logout_typeSpecified
        {
            get
            {
                return this.logout_typeFieldSpecified;
            }
            set
            {
                this.logout_typeFieldSpecified = value;
            }
        }
    }



    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public partial class SSFC_LOG_ENTRY
    {

        private uint job_numberField;

        private JOB_RESULT_TYPE resultField;

        private JOB_KIND_TYPE job_kindField;

        private uint data1Field;

        private string data2Field;

        private uint data3Field;

        private string data4Field;

        private uint data5Field;

        public uint job_number
        {
            get
            {
                return this.job_numberField;
            }
            set
            {
                this.job_numberField = value;
            }
        }

        public JOB_RESULT_TYPE result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }

        public JOB_KIND_TYPE job_kind
        {
            get
            {
                return this.job_kindField;
            }
            set
            {
                this.job_kindField = value;
            }
        }

        public uint data1
        {
            get
            {
                return this.data1Field;
            }
            set
            {
                this.data1Field = value;
            }
        }

        public string data2
        {
            get
            {
                return this.data2Field;
            }
            set
            {
                this.data2Field = value;
            }
        }

        public uint data3
        {
            get
            {
                return this.data3Field;
            }
            set
            {
                this.data3Field = value;
            }
        }

        public string data4
        {
            get
            {
                return this.data4Field;
            }
            set
            {
                this.data4Field = value;
            }
        }

        public uint data5
        {
            get
            {
                return this.data5Field;
            }
            set
            {
                this.data5Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public partial class REFERENCE_ID_ENTRY
    {

        private string job_reference_idField;

        private uint job_numberField;

        public string job_reference_id
        {
            get
            {
                return this.job_reference_idField;
            }
            set
            {
                this.job_reference_idField = value;
            }
        }

        public uint job_number
        {
            get
            {
                return this.job_numberField;
            }
            set
            {
                this.job_numberField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public partial class STORE_JOB_LOG_DETAIL_ENTRY
    {

        private COLOR_MODE_TYPE scan_color_modeField;

        private bool scan_color_modeFieldSpecified;

        private DESTINATION_ENTRY receive_informationField;

        public COLOR_MODE_TYPE scan_color_mode
        {
            get
            {
                return this.scan_color_modeField;
            }
            set
            {
                this.scan_color_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scan_color_modeSpecified
        {
            get
            {
                return this.scan_color_modeFieldSpecified;
            }
            set
            {
                this.scan_color_modeFieldSpecified = value;
            }
        }

        public DESTINATION_ENTRY receive_information
        {
            get
            {
                return this.receive_informationField;
            }
            set
            {
                this.receive_informationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public partial class DESTINATION_ENTRY
    {

        private string destinationField;

        private ADDRESS_KIND_TYPE address_kindField;

        private JOB_RESULT_TYPE destination_resultField;

        private bool destination_resultFieldSpecified;

        private FAX_PORT_KIND_TYPE fax_port_kindField;

        private bool fax_port_kindFieldSpecified;

        private SENDING_MODE_TYPE ifax_sending_modeField;

        private bool ifax_sending_modeFieldSpecified;

        private MAIL_ADDRESS_KIND_TYPE mail_address_kindField;

        private bool mail_address_kindFieldSpecified;

        public string destination
        {
            get
            {
                return this.destinationField;
            }
            set
            {
                this.destinationField = value;
            }
        }

        public ADDRESS_KIND_TYPE address_kind
        {
            get
            {
                return this.address_kindField;
            }
            set
            {
                this.address_kindField = value;
            }
        }

        public JOB_RESULT_TYPE destination_result
        {
            get
            {
                return this.destination_resultField;
            }
            set
            {
                this.destination_resultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool destination_resultSpecified
        {
            get
            {
                return this.destination_resultFieldSpecified;
            }
            set
            {
                this.destination_resultFieldSpecified = value;
            }
        }

        public FAX_PORT_KIND_TYPE fax_port_kind
        {
            get
            {
                return this.fax_port_kindField;
            }
            set
            {
                this.fax_port_kindField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_port_kindSpecified
        {
            get
            {
                return this.fax_port_kindFieldSpecified;
            }
            set
            {
                this.fax_port_kindFieldSpecified = value;
            }
        }

        public SENDING_MODE_TYPE ifax_sending_mode
        {
            get
            {
                return this.ifax_sending_modeField;
            }
            set
            {
                this.ifax_sending_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ifax_sending_modeSpecified
        {
            get
            {
                return this.ifax_sending_modeFieldSpecified;
            }
            set
            {
                this.ifax_sending_modeFieldSpecified = value;
            }
        }

        public MAIL_ADDRESS_KIND_TYPE mail_address_kind
        {
            get
            {
                return this.mail_address_kindField;
            }
            set
            {
                this.mail_address_kindField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mail_address_kindSpecified
        {
            get
            {
                return this.mail_address_kindFieldSpecified;
            }
            set
            {
                this.mail_address_kindFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public partial class STORE_JOB_LOG_ENTRY
    {

        private JOB_LOG_COMMON_ENTRY commonField;

        private STORE_JOB_LOG_DETAIL_ENTRY detailField;

        public JOB_LOG_COMMON_ENTRY common
        {
            get
            {
                return this.commonField;
            }
            set
            {
                this.commonField = value;
            }
        }

        public STORE_JOB_LOG_DETAIL_ENTRY detail
        {
            get
            {
                return this.detailField;
            }
            set
            {
                this.detailField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public partial class JOB_LOG_COMMON_ENTRY
    {

        private uint job_numberField;

        private JOB_KIND_TYPE job_kindField;

        private string job_nameField;

        private JOB_RESULT_TYPE job_resultField;

        private bool job_resultFieldSpecified;

        private string job_result_detailField;

        private DATE_TIME_ENTRY start_timeField;

        private DATE_TIME_ENTRY end_timeField;

        private string account_nameField;

        private string account_codeField;

        private int pagesField;

        private bool pagesFieldSpecified;

        private string user_nameField;

        private string login_idField;

        private string job_reference_idField;

        private string domain_nameField;

        private string operation_executioner_login_idField;

        private string operation_executioner_domain_nameField;

        public uint job_number
        {
            get
            {
                return this.job_numberField;
            }
            set
            {
                this.job_numberField = value;
            }
        }

        public JOB_KIND_TYPE job_kind
        {
            get
            {
                return this.job_kindField;
            }
            set
            {
                this.job_kindField = value;
            }
        }

        public string job_name
        {
            get
            {
                return this.job_nameField;
            }
            set
            {
                this.job_nameField = value;
            }
        }

        public JOB_RESULT_TYPE job_result
        {
            get
            {
                return this.job_resultField;
            }
            set
            {
                this.job_resultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool job_resultSpecified
        {
            get
            {
                return this.job_resultFieldSpecified;
            }
            set
            {
                this.job_resultFieldSpecified = value;
            }
        }

        public string job_result_detail
        {
            get
            {
                return this.job_result_detailField;
            }
            set
            {
                this.job_result_detailField = value;
            }
        }

        public DATE_TIME_ENTRY start_time
        {
            get
            {
                return this.start_timeField;
            }
            set
            {
                this.start_timeField = value;
            }
        }

        public DATE_TIME_ENTRY end_time
        {
            get
            {
                return this.end_timeField;
            }
            set
            {
                this.end_timeField = value;
            }
        }

        public string account_name
        {
            get
            {
                return this.account_nameField;
            }
            set
            {
                this.account_nameField = value;
            }
        }

        public string account_code
        {
            get
            {
                return this.account_codeField;
            }
            set
            {
                this.account_codeField = value;
            }
        }

        public int pages
        {
            get
            {
                return this.pagesField;
            }
            set
            {
                this.pagesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pagesSpecified
        {
            get
            {
                return this.pagesFieldSpecified;
            }
            set
            {
                this.pagesFieldSpecified = value;
            }
        }

        public string user_name
        {
            get
            {
                return this.user_nameField;
            }
            set
            {
                this.user_nameField = value;
            }
        }

        public string login_id
        {
            get
            {
                return this.login_idField;
            }
            set
            {
                this.login_idField = value;
            }
        }

        public string job_reference_id
        {
            get
            {
                return this.job_reference_idField;
            }
            set
            {
                this.job_reference_idField = value;
            }
        }

        public string domain_name
        {
            get
            {
                return this.domain_nameField;
            }
            set
            {
                this.domain_nameField = value;
            }
        }

        public string operation_executioner_login_id
        {
            get
            {
                return this.operation_executioner_login_idField;
            }
            set
            {
                this.operation_executioner_login_idField = value;
            }
        }

        public string operation_executioner_domain_name
        {
            get
            {
                return this.operation_executioner_domain_nameField;
            }
            set
            {
                this.operation_executioner_domain_nameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public partial class SEND_JOB_LOG_DETAIL_ENTRY
    {

        private COLOR_MODE_TYPE scan_color_modeField;

        private bool scan_color_modeFieldSpecified;

        private DESTINATION_ENTRY receive_informationField;

        private DESTINATION_ENTRY[] destination_infomationField;

        public COLOR_MODE_TYPE scan_color_mode
        {
            get
            {
                return this.scan_color_modeField;
            }
            set
            {
                this.scan_color_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scan_color_modeSpecified
        {
            get
            {
                return this.scan_color_modeFieldSpecified;
            }
            set
            {
                this.scan_color_modeFieldSpecified = value;
            }
        }

        public DESTINATION_ENTRY receive_information
        {
            get
            {
                return this.receive_informationField;
            }
            set
            {
                this.receive_informationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("destination_infomation")]
        public DESTINATION_ENTRY[] destination_infomation
        {
            get
            {
                return this.destination_infomationField;
            }
            set
            {
                this.destination_infomationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public partial class SEND_JOB_LOG_ENTRY
    {

        private JOB_LOG_COMMON_ENTRY commonField;

        private SEND_JOB_LOG_DETAIL_ENTRY detailField;

        public JOB_LOG_COMMON_ENTRY common
        {
            get
            {
                return this.commonField;
            }
            set
            {
                this.commonField = value;
            }
        }

        public SEND_JOB_LOG_DETAIL_ENTRY detail
        {
            get
            {
                return this.detailField;
            }
            set
            {
                this.detailField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public partial class PRINT_JOB_LOG_DETAIL_ENTRY
    {

        private COLOR_MODE_TYPE print_color_modeField;

        private int complete_copiesField;

        private int copiesField;

        private int complete_pagesField;

        private DESTINATION_ENTRY[] receive_informationField;

        public COLOR_MODE_TYPE print_color_mode
        {
            get
            {
                return this.print_color_modeField;
            }
            set
            {
                this.print_color_modeField = value;
            }
        }

        public int complete_copies
        {
            get
            {
                return this.complete_copiesField;
            }
            set
            {
                this.complete_copiesField = value;
            }
        }

        public int copies
        {
            get
            {
                return this.copiesField;
            }
            set
            {
                this.copiesField = value;
            }
        }

        public int complete_pages
        {
            get
            {
                return this.complete_pagesField;
            }
            set
            {
                this.complete_pagesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("receive_information")]
        public DESTINATION_ENTRY[] receive_information
        {
            get
            {
                return this.receive_informationField;
            }
            set
            {
                this.receive_informationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public partial class PRINT_JOB_LOG_ENTRY
    {

        private JOB_LOG_COMMON_ENTRY commonField;

        private PRINT_JOB_LOG_DETAIL_ENTRY detailField;

        public JOB_LOG_COMMON_ENTRY common
        {
            get
            {
                return this.commonField;
            }
            set
            {
                this.commonField = value;
            }
        }

        public PRINT_JOB_LOG_DETAIL_ENTRY detail
        {
            get
            {
                return this.detailField;
            }
            set
            {
                this.detailField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public partial class LOG_MAXIMUM_NUMBER_ENTRY
    {

        private int print_job_log_countField;

        private bool print_job_log_countFieldSpecified;

        private int send_job_log_countField;

        private bool send_job_log_countFieldSpecified;

        private int store_job_log_countField;

        private bool store_job_log_countFieldSpecified;

        private int ssfc_print_log_countField;

        private bool ssfc_print_log_countFieldSpecified;

        private int ssfc_send_log_countField;

        private bool ssfc_send_log_countFieldSpecified;

        private int ssfc_store_log_countField;

        private bool ssfc_store_log_countFieldSpecified;

        public int print_job_log_count
        {
            get
            {
                return this.print_job_log_countField;
            }
            set
            {
                this.print_job_log_countField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_job_log_countSpecified
        {
            get
            {
                return this.print_job_log_countFieldSpecified;
            }
            set
            {
                this.print_job_log_countFieldSpecified = value;
            }
        }

        public int send_job_log_count
        {
            get
            {
                return this.send_job_log_countField;
            }
            set
            {
                this.send_job_log_countField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool send_job_log_countSpecified
        {
            get
            {
                return this.send_job_log_countFieldSpecified;
            }
            set
            {
                this.send_job_log_countFieldSpecified = value;
            }
        }

        public int store_job_log_count
        {
            get
            {
                return this.store_job_log_countField;
            }
            set
            {
                this.store_job_log_countField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool store_job_log_countSpecified
        {
            get
            {
                return this.store_job_log_countFieldSpecified;
            }
            set
            {
                this.store_job_log_countFieldSpecified = value;
            }
        }

        public int ssfc_print_log_count
        {
            get
            {
                return this.ssfc_print_log_countField;
            }
            set
            {
                this.ssfc_print_log_countField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ssfc_print_log_countSpecified
        {
            get
            {
                return this.ssfc_print_log_countFieldSpecified;
            }
            set
            {
                this.ssfc_print_log_countFieldSpecified = value;
            }
        }

        public int ssfc_send_log_count
        {
            get
            {
                return this.ssfc_send_log_countField;
            }
            set
            {
                this.ssfc_send_log_countField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ssfc_send_log_countSpecified
        {
            get
            {
                return this.ssfc_send_log_countFieldSpecified;
            }
            set
            {
                this.ssfc_send_log_countFieldSpecified = value;
            }
        }

        public int ssfc_store_log_count
        {
            get
            {
                return this.ssfc_store_log_countField;
            }
            set
            {
                this.ssfc_store_log_countField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ssfc_store_log_countSpecified
        {
            get
            {
                return this.ssfc_store_log_countFieldSpecified;
            }
            set
            {
                this.ssfc_store_log_countFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class get_service_informationResponse
    {
        private RESULT_CODE_TYPE resultField;

        private string informationField;

        private string versionField;

        private string release_dateField;

        private string model_nameField;

        public RESULT_CODE_TYPE result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }

        public string information
        {
            get
            {
                return this.informationField;
            }
            set
            {
                this.informationField = value;
            }
        }

        public string version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        public string release_date
        {
            get
            {
                return this.release_dateField;
            }
            set
            {
                this.release_dateField = value;
            }
        }

        public string model_name
        {
            get
            {
                return this.model_nameField;
            }
            set
            {
                this.model_nameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information", IsNullable = false)]
    public partial class get_log_maximum_numberRequest
    {
    }
}
