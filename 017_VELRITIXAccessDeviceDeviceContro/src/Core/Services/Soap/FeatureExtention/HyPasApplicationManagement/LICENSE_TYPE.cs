namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement
{
    /// <summary>
    /// Licence state of an application as the device reports it.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
    public enum LICENSE_TYPE
    {
        /// <remarks/>
        LICENSE_TYPE_NONE,
        /// <remarks/>
        LICENSE_TYPE_TRIAL,
        /// <remarks/>
        LICENSE_TYPE_OFFICIAL,

        /// <remarks/>
        Item1,

        /// <remarks/>
        Item2,

        /// <remarks/>
        NORMAL_LICENSE,

        /// <remarks/>
        TRIAL_LICENSE,
    }
}
