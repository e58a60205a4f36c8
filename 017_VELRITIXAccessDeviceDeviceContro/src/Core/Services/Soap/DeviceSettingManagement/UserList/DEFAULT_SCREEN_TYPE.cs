namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public enum DEFAULT_SCREEN_TYPE
    {
        /// <remarks/>
        Accessibility_FAX,

        /// <remarks/>
        Accessibility_copy,

        /// <remarks/>
        Accessibility_send,

        /// <remarks/>
        Application,

        /// <remarks/>
        Application_extend,

        /// <remarks/>
        Cloud_access,

        /// <remarks/>
        Copy,

        /// <remarks/>
        Custom_box,

        /// <remarks/>
        Document_box,

        /// <remarks/>
        FAX,

        /// <remarks/>
        FAX_box,

        /// <remarks/>
        FAX_polling_box,

        /// <remarks/>
        Fax_memory_RX_box,

        /// <remarks/>
        Home,

        /// <remarks/>
        Home_Accessibility,

        /// <remarks/>
        Internet_browser,

        /// <remarks/>
        Job_box,

        /// <remarks/>
        Printing_system,

        /// <remarks/>
        Program,

        /// <remarks/>
        Send,

        /// <remarks/>
        Status,

        /// <remarks/>
        USB_drive,
    }
}
