namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public enum COLOR_MODE_TYPE
    {
        /// <remarks/>
        AUTO,

        /// <remarks/>
        AUTO_COLOR_MONO,

        /// <remarks/>
        AUTO_GRAY,

        /// <remarks/>
        FULL,

        /// <remarks/>
        GRAY,

        /// <remarks/>
        MIXED,

        /// <remarks/>
        MONO,

        /// <remarks/>
        SINGLE,

        /// <remarks/>
        TWO,
    }
}
