namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    /// <summary>
    /// Resolution of a stored document.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public enum BOX_RESOLUTION_TYPE
    {
        /// <remarks/>
        Item200x100,
        /// <remarks/>
        Item200x200,
        /// <remarks/>
        Item200x400,
        /// <remarks/>
        Item300x300,
        /// <remarks/>
        Item400x400,
        /// <remarks/>
        Item600x600,
        /// <remarks/>
        Item1200x1200,
        /// <remarks/>
        MIXED
    }
}
