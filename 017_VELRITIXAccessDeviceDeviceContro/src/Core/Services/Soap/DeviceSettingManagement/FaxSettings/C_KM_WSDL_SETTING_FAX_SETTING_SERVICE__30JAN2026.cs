using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;


namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings
{
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("FAX_LINE_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum FAX_LINE_TYPE {
        PUSH,
        DIAL_10PPS,
        DIAL_20PPS,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum FAX_MEDIA_TYPE {
        ALL,
        PLAIN,
        TRANSPARENCY,
        PREPRINTED,
        LABELS,
        BOND,
        RECYCLE,
        VELLUM,
        ROUGH,
        LETTERHEAD,
        COLOR,
        PREPUNCHED,
        ENVELOPE,
        CARDSTOCK,
        COATED,
        @_2ND_SIDE,
        THICK,
        HIGH_QUALITY,
        CUSTOM1,
        CUSTOM2,
        CUSTOM3,
        CUSTOM4,
        CUSTOM5,
        CUSTOM6,
        CUSTOM7,
        CUSTOM8,
        THIN_PAPER,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("FAX_PORT_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum FAX_PORT_TYPE {
        PORT_1,
        PORT_2,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("FAX_RECEIVE_RESTRICTION_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum FAX_RECEIVE_RESTRICTION_TYPE {
        OFF,
        USER_PERMIT_LIST_AND_ADDRESS_BOOK,
        USER_REJECT_LIST,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("FAX_SEND_RESTRICTION_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum FAX_SEND_RESTRICTION_TYPE {
        OFF,
        USER_PERMIT_LIST_AND_ADDRESS_BOOK,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("FAX_SETTING_ENTRY_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum FAX_SETTING_ENTRY_TYPE {
        ALL,
        COMMON_SETTING,
        FAX_SETTING,
        FAX_RESTRICTION_SETTING,
        FAX_FORWARD_SETTING,
        FAX_COUNTRY_SETTING,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("FAX_TRANSMISSION_RATE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum FAX_TRANSMISSION_RATE {
        HIGH,
        MIDDLE,
        LOW,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("FAX_VOLUME_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum FAX_VOLUME_TYPE {
        OFF,
        VOLUME_1,
        VOLUME_2,
        VOLUME_3,
        VOLUME_4,
        VOLUME_5,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("FILE_FORMAT_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum FILE_FORMAT_TYPE {
        PDF,
        TIFF,
        XPS,
        OPEN_XPS,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("FILE_SEPARATION_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum FILE_SEPARATION_TYPE {
        OFF,
        EACH_PAGE,
        ON,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("FORWARD_REQUIREMENT_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum FORWARD_REQUIREMENT_TYPE {
        OFF,
        USE_REQUIREMENT_LIST,
        ALL_FORWARD,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum IFAX_COMPRESSION_FORMAT_TYPE {
        MH,
        MR,
        MMR,
        JBIG,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("IFAX_FUNCTION_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum IFAX_FUNCTION_TYPE {
        SIMPLE,
        FULL,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("IFAX_PAPER_SIZE_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum IFAX_PAPER_SIZE_TYPE {
        A4,
        B4,
        A3,
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [Serializable()]
    [XmlType("IFAX_RECEPTION_AUTHENTICATION_TYPE", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum IFAX_RECEPTION_AUTHENTICATION_TYPE {
        BASIC,
        O_AUTH2,
    }

    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("IFAX_RESOLUTION_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum IFAX_RESOLUTION_TYPE {
        NORMAL,
        FINE,
        SUPER_FINE,
        ULTRA_FINE,
        [XmlEnum("600_DPI")]
        Item600_DPI,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("IFAX_SENDING_AVAILABILITY_MODE_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum IFAX_SENDING_AVAILABILITY_MODE_TYPE {
        IFAX_AND_DIRECT_SMTP,
        IFAX_ONLY,
        DIRECT_SMTP_ONLY,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("IFAX_SETTING_ENTRY_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum IFAX_SETTING_ENTRY_TYPE {
        ALL,
        IFAX_COMMON_SETTING,
        IFAX_SEND_SETTING,
        IFAX_RECEIVE_SETTING,
        DIRECT_SMTP_SEND_SETTING,
        DIRECT_SMTP_RECEIVE_SETTING,
    }

    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("IFAX_SMTP_AUTHENTICATE_AS_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum IFAX_SMTP_AUTHENTICATE_AS_TYPE {
        POP3_ACCOUNT_IFAX,
        OTHER,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("IFAX_SMTP_AUTHENTICATION_PROTOCOL_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum IFAX_SMTP_AUTHENTICATION_PROTOCOL_TYPE {
        ON,
        POP_BEFORE_SMTP,
        OFF,
        O_AUTH2,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("IFAX_SMTP_POP3_RESTRICTION_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum IFAX_SMTP_POP3_RESTRICTION_TYPE {
        NONE,
        PERMIT,
        REJECT,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting", IncludeInSchema=false)]
    public enum ItemChoiceType {
        dial_in,
        f_code,
        fax_number,
        fax_port,
        mail_address,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("NUMBER_DISPLAY_SETTING_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum NUMBER_DISPLAY_SETTING_TYPE {
        NOT_CONTRACTED,
        CONTRACTED,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("ON_OFF_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum ON_OFF_TYPE {
        OFF,
        ON,
    }

    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("OUTPUT_BIN_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum OUTPUT_BIN_TYPE {
        TOP_TRAY,
        LEFT_TRAY,
        UPPER_LEFT,
        JOB_SEPARATOR,
        JOB_SEPARATOR_RIGHT,
        FINISHER_TRAY,
        FINISHER_TRAY_A,
        FINISHER_TRAY_B,
        FINISHER_TRAY_C,
        MAILBOX_TRAY_1,
        MAILBOX_TRAY_2,
        MAILBOX_TRAY_3,
        MAILBOX_TRAY_4,
        MAILBOX_TRAY_5,
        MAILBOX_TRAY_6,
        MAILBOX_TRAY_7,
        INNER_FINISHER,
        LOWER_LEFT_TRAY,
        FINISHER_TRAY_UPPER_LEFT,
        FINISHER_TRAY_LEFT,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("PBX_PSTN_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum PBX_PSTN_TYPE {
        PBX,
        PSTN,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("PBX_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum PBX_TYPE {
        LOOP,
        FLASH,
        EARTH,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("PDF_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum PDF_TYPE {
        NORMAL,
        A_1A,
        A_1B,
        A_2A,
        A_2B,
        A_2U,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("READ_WRITE_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum READ_WRITE_TYPE {
        READ_ONLY,
        READ_AND_WRITE,
    }

    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("RECEIVE_MODE_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum RECEIVE_MODE_TYPE {
        AUTO,
        FAX_TELL_AUTO_CHANGE,
        AUTO_RECEIVE,
        MANUAL_RECEIVE,
        TAD,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("RECEIVE_PORT_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum RECEIVE_PORT_TYPE {
        NO_RESTRICTION,
        PORT_1,
        PORT_2,
    }

    [GeneratedCode("wsdl", "4.6.81.0")]
    [Serializable()]
    [XmlType("RECEPTION_PRINT_TYPE", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum RECEPTION_PRINT_TYPE {
        PRINT_IMMEDIATELY,
        PRINT_AFTER_CONFIRMING,
    }

    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("REDUCE_RX_SIZE_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum REDUCE_RX_SIZE_TYPE {
        SAME,
        REDUCTION,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("REJECT_PERMIT_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum REJECT_PERMIT_TYPE {
        PERMIT,
        REJECT,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("REQUIREMENT_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum REQUIREMENT_TYPE {
        F_CODE,
        FAX_NUMBER,
        DIAL_IN_NUMBER,
        FAX_PORT,
        MAIL_ADDRESS,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("RESULT_CODE_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum RESULT_CODE_TYPE {
        SUCCESS,
        PREPARING_NOW,
        ALL_GET_COMPLETE,
        CAPABILITY_ERROR,
        INDIVIDUAL_ERROR,
        INVALID_DATA_TYPE_ERROR,
        INVALID_VALUE_ERROR,
        DATA_TYPE_MISMATCH_ERROR,
        OVERLAPPED_ID_ERROR,
        INTERNAL_ERROR,
        MAXIMUM_INFORMATION_ERROR,
        NOT_INSTALLED_ERROR,
        NOT_SUPPORTED_ERROR,
        DEEP_SLEEP_NOW_ERROR,
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [Serializable()]
    [XmlType("REVOCATION_TYPE", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum REVOCATION_TYPE {
        OCSP,
        CRL,
        OCSR_CRL,
    }

    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("SEARCH_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum SEARCH_TYPE {
        PERFECT,
        PREFIX,
        SUFFIX,
        CONTAIN,
    }
    
    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("SENDING_MODE_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum SENDING_MODE_TYPE {
        IFAX,
        DIRECT_SMTP,
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [Serializable()]
    [XmlType("SERVER_CERTIFICATION_TYPE", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum SERVER_CERTIFICATION_TYPE {
        LEVEL_0,
        LEVEL_1,
        LEVEL_2,
        LEVEL_3,
        LEVEL_4,
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [Serializable()]
    [XmlType("SSL_ENCRYPTION_TYPE", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum SSL_ENCRYPTION_TYPE {
        OFF,
        OVER_SSL,
        TLS,
    }

    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("SUBJECT_ADDITIONAL_INFORMATION_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum SUBJECT_ADDITIONAL_INFORMATION_TYPE {
        NONE,
        NAME,
        NUMBER,
    }
    
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable()]
    [XmlType("TABLE_SCAN_SETTING_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum TABLE_SCAN_SETTING_TYPE {
        FOLLOW_JOB_SETTING,
        CONTINUOUS_SCAN,
    }

    [Serializable()]
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [XmlType("TTI_POSITION_TYPE", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum TTI_POSITION_TYPE {
        INSIDE,
        OUTSIDE,
    }
    
    public interface IFaxSettingService
    {
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY UserToken { get; set; }

        int Timeout { get; set; }

        string Url { get; set; }

        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_service_informationResponse get_service_information(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_service_informationRequest get_service_informationRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.set_fax_configurationResponse set_fax_configuration(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.set_fax_configurationRequest set_fax_configurationRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_fax_configurationResponse get_fax_configuration(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_fax_configurationRequest get_fax_configurationRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_fax_configuration_capabilityResponse get_fax_configuration_capability(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_fax_configuration_capabilityRequest get_fax_configuration_capabilityRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.set_ifax_configurationResponse set_ifax_configuration(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.set_ifax_configurationRequest set_ifax_configurationRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_ifax_configurationResponse get_ifax_configuration(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_ifax_configurationRequest get_ifax_configurationRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_ifax_configuration_capabilityResponse get_ifax_configuration_capability(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_ifax_configuration_capabilityRequest get_ifax_configuration_capabilityRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.update_forward_information_for_all_receiveResponse update_forward_information_for_all_receive(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.update_forward_information_for_all_receiveRequest update_forward_information_for_all_receiveRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_forward_information_for_all_receiveResponse get_forward_information_for_all_receive(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_forward_information_for_all_receiveRequest get_forward_information_for_all_receiveRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.update_forward_information_for_not_complyingResponse update_forward_information_for_not_complying(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.update_forward_information_for_not_complyingRequest update_forward_information_for_not_complyingRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_forward_information_for_not_complyingResponse get_forward_information_for_not_complying(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_forward_information_for_not_complyingRequest get_forward_information_for_not_complyingRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.add_forward_informationResponse add_forward_information(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.FORWARD_INFORMATION_ENTRY[] add_forward_informationRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.update_forward_informationResponse update_forward_information(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.update_forward_informationRequest update_forward_informationRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.delete_forward_informationResponse delete_forward_information(int[] delete_forward_informationRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.search_forward_information_by_requirement_numberResponse search_forward_information_by_requirement_number(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.search_forward_information_by_requirement_numberRequest search_forward_information_by_requirement_numberRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.search_forward_information_by_forward_conditionResponse search_forward_information_by_forward_condition(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.search_forward_information_by_forward_conditionRequest search_forward_information_by_forward_conditionRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.create_forward_information_enumerationResponse create_forward_information_enumeration(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.create_forward_information_enumerationRequest create_forward_information_enumerationRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_forward_information_listResponse get_forward_information_list(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_forward_information_listRequest get_forward_information_listRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.destroy_forward_information_enumerationResponse destroy_forward_information_enumeration(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.destroy_forward_information_enumerationRequest destroy_forward_information_enumerationRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_forward_information_countResponse get_forward_information_count(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_forward_information_countRequest get_forward_information_countRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.add_forward_addressResponse add_forward_address(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.add_forward_addressRequest add_forward_addressRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.update_forward_addressResponse update_forward_address(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.update_forward_addressRequest update_forward_addressRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.delete_forward_addressResponse delete_forward_address(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.delete_forward_addressRequest delete_forward_addressRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.create_forward_address_enumerationResponse create_forward_address_enumeration(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.create_forward_address_enumerationRequest create_forward_address_enumerationRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_forward_address_listResponse get_forward_address_list(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_forward_address_listRequest get_forward_address_listRequest);
        
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.destroy_forward_address_enumerationResponse destroy_forward_address_enumeration(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.destroy_forward_address_enumerationRequest destroy_forward_address_enumerationRequest);

        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.get_forward_address_countResponse get_forward_address_count(int[] get_forward_address_countRequest);
    }
}
