using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [Serializable]
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public enum LANGUAGE_TYPE
    {

        /// <remarks/>
        ENGLISH,

        /// <remarks/>
        RUSSIAN,

        /// <remarks/>
        DUTCH,

        /// <remarks/>
        FRENCH,

        /// <remarks/>
        SPANISH,

        /// <remarks/>
        HUNGARIAN,

        /// <remarks/>
        ITALIAN,

        /// <remarks/>
        DANISH,

        /// <remarks/>
        SWEDISH,

        /// <remarks/>
        NORWEGIAN,

        /// <remarks/>
        GERMAN,

        /// <remarks/>
        PORTUGUESE_BRAZILIAN,

        /// <remarks/>
        JAPANESE,

        /// <remarks/>
        ROMANIA,

        /// <remarks/>
        THAI,

        /// <remarks/>
        GREEK,

        /// <remarks/>
        POLISH,

        /// <remarks/>
        TURKISH,

        /// <remarks/>
        HINDI,

        /// <remarks/>
        PORTUGUESE,

        /// <remarks/>
        FINNISH,

        /// <remarks/>
        LITHUANIAN,

        /// <remarks/>
        CZECH,

        /// <remarks/>
        KOREAN,

        /// <remarks/>
        SIMPLIFIED_CHINESE,

        /// <remarks/>
        TRADITIONAL_CHINESE,

        /// <remarks/>
        ARABIC,

        /// <remarks/>
        HEBREW,

        /// <remarks/>
        CATALONIA,

        /// <remarks/>
        VIETNAMESE,

        /// <remarks/>
        BULGARIAN,

        /// <remarks/>
        LATVIAN,

        /// <remarks/>
        ESTONIAN,

        /// <remarks/>
        CROATIAN,

        /// <remarks/>
        SLOVENE,

        /// <remarks/>
        SLOVAK,
    }
}
