namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement
{
    /// <summary>
    /// Category of an application.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
    public enum APPLICATION_CATEGORY_TYPE
    {
        /// <remarks/>
        ACCOUNTING,
        /// <remarks/>
        CAPTURE,
        /// <remarks/>
        USABILITY,
        /// <remarks/>
        DEVICE_MANAGEMENT,
        /// <remarks/>
        SECURITY,
        /// <remarks/>
        MOBILE_APPLICATION
    }
}
