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

        /// <summary>The lower-case name the box readers use; the same value, written as "FAX_BOX".</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        fax_box = FAX_BOX,

        /// <summary>The lower-case name the box readers use; the same value, written as "STAMP_BOX".</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        stamp_box = STAMP_BOX,

        /// <summary>The lower-case name the box readers use; the same value, written as "USER_BOX".</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        user_box = USER_BOX,
    }
}
