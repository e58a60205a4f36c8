namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement
{
    /// <summary>
    /// Running state of an application.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
    public enum APPLICATION_STATE_TYPE
    {
        /// <remarks/>
        READY,
        /// <remarks/>
        RUNNING,
        /// <remarks/>
        APPLICATION_ERROR,
        /// <remarks/>
        HIDDEN
    }
}
