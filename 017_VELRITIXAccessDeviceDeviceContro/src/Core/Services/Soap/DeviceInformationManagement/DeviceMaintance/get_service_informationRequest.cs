using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance
{
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.18020")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public partial class get_service_informationRequest
    {
    }
}
