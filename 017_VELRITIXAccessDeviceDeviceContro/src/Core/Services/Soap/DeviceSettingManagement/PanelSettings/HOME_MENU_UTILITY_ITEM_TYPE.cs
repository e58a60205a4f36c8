namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public enum HOME_MENU_UTILITY_ITEM_TYPE
    {
        /// <remarks/>
        ACCESSIBILITY,

        /// <remarks/>
        CO2_EMISSION,

        /// <remarks/>
        COUNTER,

        /// <remarks/>
        DIGITAL_NOTE,

        /// <remarks/>
        FAX_RECEPTION_HISTORY,

        /// <remarks/>
        FAX_TRANSMISSION_HISTORY,

        /// <remarks/>
        HELP,

        /// <remarks/>
        LANGUAGE,

        /// <remarks/>
        NETWORK_SETTING,

        /// <remarks/>
        NONE,

        /// <remarks/>
        NUMERIC_KEYPAD,

        /// <remarks/>
        PAPER_CONFIRMATION,

        /// <remarks/>
        PROGRAM,

        /// <remarks/>
        QUIET_MODE,

        /// <remarks/>
        REFERENCE,

        /// <remarks/>
        STATUS,

        /// <remarks/>
        SYSTEM,

        /// <remarks/>
        USER_PROPERTY,

        /// <remarks/>
        WIFI_DIRECT,
    }
}
