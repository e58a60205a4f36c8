using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [Serializable]
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public enum ACTIVATE_MODE_TYPE
    {

        /// <remarks/>
        OFFICIAL,

        /// <remarks/>
        TRIAL,
        ACTIVATE_MODE_TYPE_RELEASE,
        ACTIVATE_MODE_TYPE_TRIAL,
        Permanent,
        SMFP_ACTIVATE_MODE_NORMAL,
        SMFP_ACTIVATE_MODE_TRIAL,
        Trial,
    }
}
