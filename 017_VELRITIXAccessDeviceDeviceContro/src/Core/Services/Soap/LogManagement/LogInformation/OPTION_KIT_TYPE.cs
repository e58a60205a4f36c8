namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public enum OPTION_KIT_TYPE
    {
        IFAX_KIT,
        DOCUMENT_GUARD_KIT,
        SECURITY_KIT,
        IC_CARD_AUTHENTICATION_KIT,
        THINPRINT_KIT,
        PRINTER_EMULATION_KIT,
        SECURITY_KIT_F,
        SEARCHABLE_PDF_KIT,
        FIPS140_2_IPSEC_KIT,
    }
}
