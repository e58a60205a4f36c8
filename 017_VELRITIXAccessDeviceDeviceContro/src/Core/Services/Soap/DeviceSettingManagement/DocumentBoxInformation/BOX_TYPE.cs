namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "")]
    public enum BOX_TYPE
    {
        /// <remarks/>
        USER_BOX,

        /// <remarks/>
        FAX_BOX,

        /// <remarks/>
        STAMP_BOX,

        /// <remarks/>
        fax_box,

        /// <remarks/>
        stamp_box,

        /// <remarks/>
        user_box,
    }
}
