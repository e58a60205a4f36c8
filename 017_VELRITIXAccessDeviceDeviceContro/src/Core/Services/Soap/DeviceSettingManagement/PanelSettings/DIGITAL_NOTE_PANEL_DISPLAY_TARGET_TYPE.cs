namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public enum DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE
    {
        /// <remarks/>
        LOGIN_SCREEN,

        /// <remarks/>
        MAIN_MENU,

        /// <remarks/>
        NONE,
    }
}
