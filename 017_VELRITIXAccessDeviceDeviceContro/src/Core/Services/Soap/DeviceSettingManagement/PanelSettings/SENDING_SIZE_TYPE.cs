namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public enum SENDING_SIZE_TYPE
    {
        A4_LETTER,
        B4,
        A3_LEDGER,
        A4_LETTER_OR_B4,
        A4_LETTER_OR_A3_LEDGER,
        A4_LETTER_OR_B4_OR_A3_LEDGER,
        B4_OR_A3_LEDGER,

        /// <remarks/>
        A3,

        /// <remarks/>
        A4,

        /// <remarks/>
        FOLIO,

        /// <remarks/>
        LEDGER,

        /// <remarks/>
        LEGAL,

        /// <remarks/>
        LETTER,
    }
}
