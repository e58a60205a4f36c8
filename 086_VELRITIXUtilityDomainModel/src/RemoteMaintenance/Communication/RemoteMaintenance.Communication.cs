namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("echo_type", Namespace="", IsNullable=false)]
    public enum ENUM_FAX_ECHO_TIME_TYPE
    {
        
        ECHO_TIME_LONG,
        
        ECHO_TIME_SHORT,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("g3_equalizer", Namespace="", IsNullable=false)]
    public enum ENUM_FAX_G3_EQUALIZER_TYPE
    {
        
        G3_EQUALIZER_0,
        
        G3_EQUALIZER_4,
        
        G3_EQUALIZER_8,
        
        G3_EQUALIZER_12,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("enum_fax_image_backup_storage", Namespace="", IsNullable=false)]
    public enum ENUM_FAX_IMAGE_BACKUP_STORAGE_TYPE
    {
        
        HDD,
        
        SSD,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("line_type", Namespace="", IsNullable=false)]
    public enum ENUM_FAX_LINE_TYPE_TYPE
    {
        
        DTMF,
        
        [System.Xml.Serialization.XmlEnumAttribute("10PPS")]
        Item10PPS,
        
        [System.Xml.Serialization.XmlEnumAttribute("20PPS")]
        Item20PPS,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("modem_detect_level", Namespace="", IsNullable=false)]
    public enum ENUM_FAX_MODEM_DETECT_LEVEL_TYPE
    {
        
        MODEM_DETECT_LEVEL_33,
        
        MODEM_DETECT_LEVEL_38,
        
        MODEM_DETECT_LEVEL_43,
        
        MODEM_DETECT_LEVEL_48,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("mode", Namespace="", IsNullable=false)]
    public enum ENUM_FAX_MODE_TYPE
    {
        
        MODE_OFF,
        
        MODE_ON,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ENUM_FAX_PBX_EXT_CONNECTION_TYPE
    {
        
        PBX_EXT_CONNECTION_LOOP,
        
        PBX_EXT_CONNECTION_FLASH,
        
        PBX_EXT_CONNECTION_EARTH,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("pbx_pstn_connection", Namespace="", IsNullable=false)]
    public enum ENUM_FAX_PBX_PSTN_CONNECTION_TYPE
    {
        
        PBX_PSTN_CONNECTION_PSTN,
        
        PBX_PSTN_CONNECTION_PBX,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("enum_fax_port", Namespace="", IsNullable=false)]
    public enum ENUM_FAX_PORT_TYPE
    {
        
        PORT_1,
        
        PORT_2,
        
        ALL,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("remote_mode", Namespace="", IsNullable=false)]
    public enum ENUM_FAX_REMOTE_MODE_TYPE
    {
        
        REMOTE_MODE_ONE_SHOT,
        
        REMOTE_MODE_CONTINUE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("rtn_level", Namespace="", IsNullable=false)]
    public enum ENUM_FAX_RTN_LEVEL_TYPE
    {
        
        RTN_LEVEL_5,
        
        RTN_LEVEL_10,
        
        RTN_LEVEL_15,
        
        RTN_LEVEL_20,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("rx_speed", Namespace="", IsNullable=false)]
    public enum ENUM_FAX_RX_SPEED_TYPE
    {
        
        RX_SPEED_14400,
        
        RX_SPEED_9600,
        
        RX_SPEED_4800,
        
        RX_SPEED_2400,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("tx_speed", Namespace="", IsNullable=false)]
    public enum ENUM_FAX_TX_SPEED_TYPE
    {
        
        TX_SPEED_14400,
        
        TX_SPEED_9600,
        
        TX_SPEED_4800,
        
        TX_SPEED_2400,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("v34_modem", Namespace="", IsNullable=false)]
    public enum ENUM_FAX_V34_MODEM_TYPE
    {
        
        V34_MODEM_ON,
        
        V34_MODEM_TX,
        
        V34_MODEM_RX,
        
        V34_MODEM_OFF,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ENUM_FAX_WIDTH_FOR_11_TYPE
    {
        
        B4,
        
        A3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ENUM_FIRST_PRINT_POSITION_TYPE
    {
        
        NORMAL,
        
        MONO_PRIORITY,
        
        COLOR_PRIORITY,
        
        AUTO,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ENUM_FUSER_GRAIN_MODE_TYPE
    {
        
        MODE0,
        
        MODE1,
        
        MODE2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ENUM_FUSER_LOW_POWER_MODE_TYPE
    {
        
        MODE0,
        
        MODE1,
        
        MODE2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ENUM_LSU_CLEANING_TIMING_TYPE
    {
        
        PRINT,
        
        PRINT_END,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ENUM_MC_DC_BIAS_MODE_TYPE
    {
        
        AUTO,
        
        MANUAL,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ENUM_NECESSARY_TYPE
    {
        
        UNNECESSARY,
        
        NECESSARY,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("enum_on_off_error", Namespace="", IsNullable=false)]
    public enum ENUM_ON_OFF_ERROR_TYPE
    {
        
        OFF,
        
        ON,
        
        ERROR,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("enum_on_off", Namespace="", IsNullable=false)]
    public enum ENUM_ON_OFF_TYPE
    {
        
        OFF,
        
        ON,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ENUM_PANCH_DESTINATION_TYPE
    {
        
        AUTO,
        
        JAPAN,
        
        INCH,
        
        EUROPE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("enum_paper_dir", Namespace="", IsNullable=false)]
    public enum ENUM_PAPER_DIR_TYPE
    {
        
        DIR_R,
        
        DIR_E,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("enum_paper_size_detect", Namespace="", IsNullable=false)]
    public enum ENUM_PAPER_SIZE_DETECT_TYPE
    {
        
        AUTO,
        
        MANUAL,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("enum_paper_size", Namespace="", IsNullable=false)]
    public enum ENUM_PAPER_SIZE_TYPE
    {
        
        MONARCH,
        
        BUSINESS,
        
        INTERNAL_DL,
        
        INTERNAL_C5,
        
        EXECUTIVE,
        
        US_LETTER,
        
        US_LEGAL,
        
        A4,
        
        JIS_B5,
        
        A3,
        
        B4,
        
        US_LEDGER,
        
        A5,
        
        A6,
        
        JIS_B6,
        
        COMMERCIAL9,
        
        COMMERCIAL6,
        
        ISO_B5,
        
        CUSTOM1,
        
        B4TOA4,
        
        A3TOA4,
        
        A4TOA498,
        
        STKTOA4,
        
        STKTOB4,
        
        CUSTOM2,
        
        CUSTOM3,
        
        CUSTOM4,
        
        C4,
        
        HAGAKI,
        
        OFUKU_HAGAKI,
        
        OFICIO_II,
        
        A3_WIDE,
        
        LEDGER_WIDE,
        
        [System.Xml.Serialization.XmlEnumAttribute("12X18")]
        Item12X18,
        
        [System.Xml.Serialization.XmlEnumAttribute("8K")]
        Item8K,
        
        [System.Xml.Serialization.XmlEnumAttribute("16K")]
        Item16K,
        
        COMPUTER_FORM,
        
        FLS,
        
        STATEMENT,
        
        FOLIO,
        
        YOUKEI_2,
        
        YOUKEI_4,
        
        LONG_ORIGINAL,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ENUM_PARAMETER_TYPE
    {

        INT_VALUE,

        STRING_VALUE,

        ENUM_ON_OFF_TYPE,

        ENUM_START_END_TYPE,

        ENUM_ON_OFF_ERROR_TYPE,

        ENUM_PAPER_SIZE_DETECT_TYPE,

        ENUM_PAPER_DIR_TYPE,

        ENUM_PAPER_SIZE_TYPE,

        ENUM_DESTINATION_TYPE,

        ENUM_PANCH_DESTINATION_TYPE,

        ENUM_FAX_PORT_TYPE,

        ENUM_FAX_MODE_TYPE,

        ENUM_FAX_LINE_TYPE_TYPE,

        ENUM_FAX_REMOTE_MODE_TYPE,

        ENUM_FAX_TX_SPEED_TYPE,

        ENUM_FAX_RX_SPEED_TYPE,

        ENUM_FAX_ECHO_TIME_TYPE,

        ENUM_FAX_CED_PULSE_TYPE,

        ENUM_FAX_CNG_COUNT_TYPE,

        ENUM_FAX_V34_MODEM_TYPE,

        ENUM_FAX_DIS_COUNT_TYPE,

        ENUM_FAX_RTN_LEVEL_TYPE,

        ENUM_FAX_G3_EQUALIZER_TYPE,

        ENUM_FAX_MODEM_DETECT_LEVEL_TYPE,

        ENUM_FAX_PBX_PSTN_CONNECTION_TYPE,

        ENUM_FAX_PBX_EXT_CONNECTION_TYPE,

        ENUM_FAX_MODEM_SEND_SPEED_TYPE,

        ENUM_FAX_V34_SPEED_TYPE,

        ENUM_FAX_COM_TYPE_TYPE,

        ENUM_FAX_WIDTH_FOR_11_TYPE,

        ENUM_COUNT_THRESHOLD_TYPE,

        ENUM_COUNT_TIMING_TYPE,

        ENUM_CHARGE_COUNT_MODE_TYPE,

        ENUM_AC_GAIN_TYPE,

        ENUM_MC_DC_BIAS_MODE_TYPE,

        ENUM_CHARGE_HIGH_ALTITUDE_MODE_TYPE,

        ENUM_DRUM_PROTECT_MODE_TYPE,

        ENUM_COLOR_PRINT_RUN_MODE_TYPE,

        ENUM_AC_CALIB_HIGH_ALTITUDE_MODE_TYPE,

        ENUM_WARMUP_CALIB_TYPE,

        ENUM_BELT_CHECK_MODE_TYPE,

        ENUM_LSU_CLEANING_TIMING_TYPE,

        ENUM_ACS_MODE_TYPE,

        ENUM_PRINT_PG_JOB_INFO_TYPE,

        ENUM_DEVELOPING_BIAS_HIGH_ALTITUDE_TYPE,

        ENUM_TONER_APPLY_MODE_TYPE,

        ENUM_FUSER_LOW_POWER_MODE_TYPE,

        ENUM_FUSER_GRAIN_MODE_TYPE,

        ENUM_DEVELOPING_BIAS_ALTITUDE_ADJUSTMENT_TYPE,

        ENUM_TONER_CNT_LOCK_MODE_TYPE,

        ENUM_FAX_IMAGE_BACKUP_STORAGE_TYPE,

        ENUM_WST_TONERCNT_REUSE_DISP_MODE_TYPE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ENUM_PRINT_PG_JOB_INFO_TYPE
    {
        
        NORMAL,
        
        LSU_OUT_TOP_MPT_L,
        
        LSU_OUT_TOP_MPT_S,
        
        LSU_OUT_TOP_MPT_HALF_L,
        
        LSU_OUT_TOP_MPT_HALF_S,
        
        LSU_OUT_TOP_CASSETTE_L,
        
        LSU_OUT_TOP_CASSETTE_S,
        
        LSU_OUT_TOP_CASSETTE_HALF_L,
        
        LSU_OUT_TOP_CASSETTE_HALF_S,
        
        LSU_OUT_TOP_DUPLEX_L,
        
        LSU_OUT_TOP_DUPLEX_S,
        
        LSU_OUT_TOP_DUPLEX_HALF_L,
        
        LSU_OUT_TOP_DUPLEX_HALF_S,
        
        LSU_OUT_LEFT_MPT,
        
        LSU_OUT_LEFT_CASSETTE_1,
        
        LSU_OUT_LEFT_CASSETTE_2,
        
        LSU_OUT_LEFT_CASSETTE_3,
        
        LSU_OUT_LEFT_CASSETTE_4,
        
        LSU_OUT_LEFT_CASSETTE_5,
        
        LSU_OUT_LEFT_CASSETTE_6,
        
        LSU_OUT_LEFT_CASSETTE_7,
        
        LSU_OUT_LEFT_DUPLEX,
        
        LSU_OUT_TOP_BW_MPT_L,
        
        LSU_OUT_TOP_BW_MPT_S,
        
        LSU_OUT_TOP_BW_CASSETTE_L,
        
        LSU_OUT_TOP_BW_CASSETTE_S,
        
        LSU_OUT_TOP_BW_DUPLEX_L,
        
        LSU_OUT_TOP_BW_DUPLEX_S,
        
        LSU_OUT_TOP_3_4_MPT_L,
        
        LSU_OUT_TOP_3_4_MPT_S,
        
        LSU_OUT_TOP_3_4_CASSETTE_L,
        
        LSU_OUT_TOP_3_4_CASSETTE_S,
        
        LSU_OUT_TOP_3_4_DUPLEX_L,
        
        LSU_OUT_TOP_3_4_DUPLEX_S,
        
        LSU_OUT_TOP_OFFSET_BASE,
        
        LSU_OUT_TOP_OFFSET_MPT,
        
        LSU_OUT_TOP_OFFSET_MPT_HALF,
        
        LSU_OUT_TOP_OFFSET_MPT_3_4,
        
        LSU_OUT_TOP_OFFSET_CASSETTE,
        
        LSU_OUT_TOP_OFFSET_CASSETTE_HALF,
        
        LSU_OUT_TOP_OFFSET_CASSETTE_3_4,
        
        LSU_OUT_TOP_OFFSET_DUPLEX,
        
        LSU_OUT_TOP_OFFSET_DUPLEX_HALF,
        
        LSU_OUT_TOP_OFFSET_DUPLEX_3_4,
        
        LSU_OUT_TOP_OFFSET_PF,
        
        LSU_OUT_TOP_OFFSET_PF_HALF,
        
        LSU_OUT_TOP_OFFSET_PF_3_4,
        
        LSU_OUT_LEFT_OFFSET_BASE,
        
        LSU_OUT_LEFT_OFFSET_MPT,
        
        LSU_OUT_LEFT_OFFSET_CASSETTE_1,
        
        LSU_OUT_LEFT_OFFSET_CASSETTE_2,
        
        LSU_OUT_LEFT_OFFSET_CASSETTE_3,
        
        LSU_OUT_LEFT_OFFSET_CASSETTE_4,
        
        LSU_OUT_LEFT_OFFSET_CASSETTE_5,
        
        LSU_OUT_LEFT_OFFSET_DUPLEX,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ENUM_TONER_APPLY_MODE_TYPE
    {
        
        MODE0,
        
        MODE1,
        
        ON,
        
        OFF,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ENUM_TONER_CNT_LOCK_MODE_TYPE
    {
        
        OFF,
        
        ON_UNLOCK_TIMING_LOW,
        
        ON_UNLOCK_TIMING_EMPTY,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ENUM_WARMUP_CALIB_TYPE
    {
        
        MODE1,
        
        MODE2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ENUM_WST_TONERCNT_REUSE_DISP_MODE_TYPE
    {

        OFF,

        PRINT_STOP,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ETHER_MODE_TYPE
    {

        ETH_NO_LINK,

        ETH_10BASE_HALF,

        ETH_10BASE_FULL,

        ETH_100BASE_HALF,

        ETH_100BASE_FULL,

        ETH_1000BASE,

        ETH_10GBASE,

        ETH_40GBASE,

        ETH_100GBASE,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum EVENT_TYPE
    {
        
        TONER_REPLACED_K,
        
        TONER_REPLACED_C,
        
        TONER_REPLACED_M,
        
        TONER_REPLACED_Y,
        
        TONER_UNKNOWN_K,
        
        TONER_UNKNOWN_C,
        
        TONER_UNKNOWN_M,
        
        TONER_UNKNOWN_Y,
        
        MAINTENANCE_KIT_REPLACED_A,
        
        MAINTENANCE_KIT_REPLACED_B,
        
        MAINTENANCE_KIT_REPLACED_C,
        
        MAINTENANCE_KIT_REPLACED_D,
        
        MAINTENANCE_KIT_REPLACED_E,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum GROUP_LABEL_TYPE
    {
        
        RHQ,
        
        SC,
        
        DEALER,
        
        CUSTOMER,

        GENERIC,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum LICENSE_TYPE
    {
        
        NOT_USED,
        
        TRIAL,
        
        OFFICIAL,

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("action", Namespace="", IsNullable=false)]
    public enum MAINTENANCE_ACTION_TYPE
    {
        
        READ,
        
        WRITE,
        
        EXECUTE,

        READ_DEVICE_TEMPLATE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("get_category", Namespace="", IsNullable=false)]
    public enum MAINTENANCE_CATEGORY_TYPE
    {
        
        DEVICE_SETTING,
        
        DEVICE_ADJUSTMENT,
        
        COUNTER,
        
        FAX,
        
        INITIALIZATION,

        PRINT,
    }
}
