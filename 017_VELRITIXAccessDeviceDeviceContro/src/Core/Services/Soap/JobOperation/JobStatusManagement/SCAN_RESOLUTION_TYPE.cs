namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    public enum SCAN_RESOLUTION_TYPE
    {
        RESOLUTION_200X100,
        RESOLUTION_200X200,
        RESOLUTION_200X400,
        RESOLUTION_300X300,
        RESOLUTION_400X400,
        RESOLUTION_600X600,
    }
}
