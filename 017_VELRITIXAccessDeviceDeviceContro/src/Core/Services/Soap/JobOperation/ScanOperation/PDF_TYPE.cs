namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.ScanOperation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public enum PDF_TYPE
    {
        NORMAL,
        A_1A,
        A_1B,
        A_2A,
        A_2B,
        A_2U,
    }
}
