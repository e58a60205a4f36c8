namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade
{
    /// <summary>
    /// State of a firmware download.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/firmware_upgrade")]
    public enum STATUS_TYPE
    {
        /// <remarks/>
        PREPARED,
        /// <remarks/>
        UNCOMPRESSION,
        /// <remarks/>
        STATUS_DOWNLOAD_COMPLETED,
        /// <remarks/>
        STATUS_COMPLETED
    }
}
