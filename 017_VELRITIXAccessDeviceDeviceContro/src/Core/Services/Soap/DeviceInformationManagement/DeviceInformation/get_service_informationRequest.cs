namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information")]
    [System.Xml.Serialization.XmlRoot(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information", IsNullable=false)]
    public class get_service_informationRequest
    {
    }
}
