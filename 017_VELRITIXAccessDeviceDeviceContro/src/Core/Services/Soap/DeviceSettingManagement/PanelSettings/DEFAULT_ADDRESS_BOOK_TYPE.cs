namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    /// <summary>
    /// Address book the panel opens first.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public enum DEFAULT_ADDRESS_BOOK_TYPE
    {
        /// <remarks/>
        MACHINE_ADDRESS_BOOK,
        /// <remarks/>
        INDIVIDUAL_ADDRESS_BOOK,
        /// <remarks/>
        EXTERNAL_ADDRESS_BOOK
    }
}
