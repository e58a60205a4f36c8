namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public enum HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE
    {
        /// <remarks/>
        APPLICATION,

        /// <remarks/>
        BOX_TO_ME_EMAIL,

        /// <remarks/>
        BOX_TO_ME_SMB,

        /// <remarks/>
        CLOUDLINK,

        /// <remarks/>
        COPY,

        /// <remarks/>
        EASY_BOX,

        /// <remarks/>
        FAX,

        /// <remarks/>
        FAX_BOX,

        /// <remarks/>
        FAX_CONFIRMATION_BOX,

        /// <remarks/>
        FAX_POLLING_BOX,

        /// <remarks/>
        FAX_SERVER,

        /// <remarks/>
        FIERY,

        /// <remarks/>
        INTERNET,

        /// <remarks/>
        JOB_BOX,

        /// <remarks/>
        PROGRAM,

        /// <remarks/>
        PULL_PRINT,

        /// <remarks/>
        SCAN_TO_ME_EMAIL,

        /// <remarks/>
        SCAN_TO_ME_SMB,

        /// <remarks/>
        SEND,

        /// <remarks/>
        UNIVERSAL_PRINT,

        /// <remarks/>
        USER_BOX,

        /// <remarks/>
        WIZARD,
    }
}
