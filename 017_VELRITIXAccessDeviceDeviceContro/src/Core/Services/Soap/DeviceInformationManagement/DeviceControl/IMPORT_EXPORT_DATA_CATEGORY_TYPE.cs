using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [Serializable]
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public enum IMPORT_EXPORT_DATA_CATEGORY_TYPE
    {

        /// <remarks/>
        DOCUMENT,

        /// <remarks/>
        ICC_PROFILE,

        /// <remarks/>
        SYSTEM,
        BOX_INFORMATION,
        cht,
        DOCUMENT_BOX,
    }
}
