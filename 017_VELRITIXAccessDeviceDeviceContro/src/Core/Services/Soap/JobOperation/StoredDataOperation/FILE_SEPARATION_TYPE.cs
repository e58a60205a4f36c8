namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    public enum FILE_SEPARATION_TYPE
    {
        OFF,
        EACH_PAGE,
        ON,

        /// <remarks/>
        ALL_TOGETHER,

        /// <remarks/>
        BY_PAGE,
    }
}
