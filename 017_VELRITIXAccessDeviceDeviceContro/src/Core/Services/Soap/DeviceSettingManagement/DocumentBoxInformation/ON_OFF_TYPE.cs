namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    /// <summary>
    /// On or off.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public enum ON_OFF_TYPE
    {
        /// <remarks/>
        off,
        /// <remarks/>
        on,
        /// <summary>The upper-case name some callers use; the same value, written as "off".</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        OFF = off,
        /// <summary>The upper-case name some callers use; the same value, written as "on".</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        ON = on
    }
}
