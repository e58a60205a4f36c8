namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.devicevendor.example/ws/dv-wsdl/log/log_information")]
    public enum VERSION_INFORMATION_TYPE {
        
        MAIN,
        
        ENGINE,
        
        PANEL,
        
        SCANNER,
        
        HIGH_VOLT_CPU,
        
        MOTOR_CPU,
        
        SLEEP_CPU,
        
        FINISHER_1000,
        
        FINISHER_3000_MAIN,
        
        FINISHER_3000_INNER_TRAY,
        
        FINISHER_3000_BOOKLET,
        
        MAIL_BOX,
        
        FEEDER_500_X_2,
        
        FEEDER_3000,
        
        DOCUMENT_PROCESSOR_SIMPLE,
        
        DOCUMENT_PROCESSOR_DUPLEX,
        
        FAX_FIRMWARE_PORT_1,
        
        FAX_FIRMWARE_PORT_2,
        
        OPTION_LANGUAGE,
        
        DICTIONARY_DATA,
        
        BROWSER_DATA,
        
        COLOR_TABLE_1,
        
        COLOR_TABLE_2,
        
        ENGINE_IO,
        
        ENGINE_LSU,
        
        ENGINE_FUSER,
        
        BRIDGE_UNIT,
        
        HANGER_FINISHER,
        
        COPY_COLOR_TABLE_1,
        
        COPY_COLOR_TABLE_2,
        
        FEEDER_500_X_2_OUT_SIDE,
        
        FEEDER_3000_OUT_SIDE,
        
        FEEDER_A3_SIDE_MULTI_TRAY,
        
        FINISHER_4000_MAIN,
        
        FINISHER_4000_BOOKLET,
        
        FINISHER_4000_PUNCH_UNIT,
        
        FEEDER_A4_SIDE_DECK,
        
        PDF_RESOURCE,
        
        A4_OPTION_CASSETTE_2,
        
        A4_OPTION_CASSETTE_3,
        
        A4_OPTION_CASSETTE_4,
        
        A4_OPTION_CASSETTE_5,
        
        A4_OPTION_CASSETTE_6,
        
        A4_BULK_FEEDER,
        
        VIDEO_CPU,
        
        MAIN_PANEL,
        
        OCR_DICTIONARY_DATA,
        
        SENDFAX_COL_TBL_1,
        
        SENDFAX_COL_TBL_2,
        
        AI_ID,
        
        AI_CD,
    }
}
