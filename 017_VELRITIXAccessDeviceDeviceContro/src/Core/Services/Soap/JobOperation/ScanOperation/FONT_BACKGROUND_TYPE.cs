namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.ScanOperation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public enum FONT_BACKGROUND_TYPE
    {
    }
}
