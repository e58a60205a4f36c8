namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    /// <summary>
    /// Who may use a box: only its owner or every user.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public enum BOX_PERMISSION_SETTING_TYPE
    {
        /// <remarks/>
        only_owner,
        /// <remarks/>
        all_user,

        /// <summary>The name the box readers use; the same value, written as "only_owner".</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        @private = only_owner,

        /// <summary>The name the box readers use; the same value, written as "all_user".</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        @public = all_user,
    }
}
