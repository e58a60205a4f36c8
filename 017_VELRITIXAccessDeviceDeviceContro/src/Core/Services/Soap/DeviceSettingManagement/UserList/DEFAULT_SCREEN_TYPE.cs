namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public enum DEFAULT_SCREEN_TYPE
    {
        Accessibility_copy,
        Accessibility_FAX,
        Accessibility_send,
        Application_extend,
        Application,
        Cloud_access,
        Copy,
        Custom_box,
        Document_box,
        FAX_box,
        Fax_memory_RX_box,
        FAX_polling_box,
        FAX,
        Home_Accessibility,
        Home,
        Internet_browser,
        Job_box,
        Printing_system,
        Program,
        Send,
        Status,
        USB_drive,
    }
}
