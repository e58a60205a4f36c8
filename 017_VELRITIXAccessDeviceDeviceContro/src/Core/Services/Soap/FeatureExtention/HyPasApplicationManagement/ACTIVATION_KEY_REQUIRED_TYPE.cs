namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement
{
    /// <summary>
    /// Whether the application needs an activation key.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
    public enum ACTIVATION_KEY_REQUIRED_TYPE
    {
        /// <remarks/>
        ACTIVATION_KEY_REQUIRED,
        /// <remarks/>
        ACTIVATION_KEY_NOT_REQUIRED,

        /// <remarks/>
        NO,
    }
}
