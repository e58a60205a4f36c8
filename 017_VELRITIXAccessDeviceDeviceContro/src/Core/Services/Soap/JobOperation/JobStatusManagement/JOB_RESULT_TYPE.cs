namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/job_management")]
    public enum JOB_RESULT_TYPE
    {
    }
}
