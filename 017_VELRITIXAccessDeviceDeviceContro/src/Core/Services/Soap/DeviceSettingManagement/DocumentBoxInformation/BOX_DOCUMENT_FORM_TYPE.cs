namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    /// <summary>
    /// Colour form of a stored document.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public enum BOX_DOCUMENT_FORM_TYPE
    {
        /// <remarks/>
        FULL_COLOR,
        /// <remarks/>
        GRAY_SCALE,
        /// <remarks/>
        MIXED,
        /// <remarks/>
        MONOCHROME
    }
}
