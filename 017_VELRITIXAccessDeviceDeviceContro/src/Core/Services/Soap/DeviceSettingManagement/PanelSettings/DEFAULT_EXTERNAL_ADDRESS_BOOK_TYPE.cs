namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    /// <summary>
    /// External address book the panel opens first.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public enum DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE
    {
        /// <remarks/>
        ADDRESS_BOOK_1,
        /// <remarks/>
        ADDRESS_BOOK_2,
        /// <remarks/>
        ADDRESS_BOOK_3,
        /// <remarks/>
        ADDRESS_BOOK_4
    }
}
