namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    /// <summary>
    /// How a message board note moves: to the top, or one place on.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public enum DIGITAL_NOTE_CHANGE_PRIORITY_TYPE
    {
        /// <remarks/>
        TOP,
        /// <remarks/>
        NEXT
    }
}
