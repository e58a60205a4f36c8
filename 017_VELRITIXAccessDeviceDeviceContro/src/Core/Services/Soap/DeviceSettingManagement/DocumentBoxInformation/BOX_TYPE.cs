namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "")]
    public enum BOX_TYPE
    {
<<<<<<< HEAD
        FAX_BOX,
        fax_box,
        STAMP_BOX,
        stamp_box,
        USER_BOX,
=======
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
>>>>>>> r4-dv1
        user_box,
    }
}
