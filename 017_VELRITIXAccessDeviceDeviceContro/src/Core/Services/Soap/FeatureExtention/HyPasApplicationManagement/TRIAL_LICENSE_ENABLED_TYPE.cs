namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement
{
    /// <summary>
    /// Whether a trial licence can be enabled for the application.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
    public enum TRIAL_LICENSE_ENABLED_TYPE
    {
        /// <remarks/>
        ENABLED,
        /// <remarks/>
        NOT_ENABLER,

        /// <remarks/>
        ENABLE,
    }
}
