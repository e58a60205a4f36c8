namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    public enum ADJUST_LEVEL_TYPE
    {
        AUTO,
        NEGATIVE_7,
        NEGATIVE_6_5,
        NEGATIVE_6,
        NEGATIVE_5_5,
        NEGATIVE_5,
        NEGATIVE_4_5,
        NEGATIVE_4,
        NEGATIVE_3_5,
        NEGATIVE_3,
        NEGATIVE_2_5,
        NEGATIVE_2,
        NEGATIVE_1_5,
        NEGATIVE_1,
        NEGATIVE_0_5,
        NEUTRAL_0,
        POSITIVE_0_5,
        POSITIVE_1,
        POSITIVE_1_5,
        POSITIVE_2,
        POSITIVE_2_5,
        POSITIVE_3,
        POSITIVE_3_5,
        POSITIVE_4,
        POSITIVE_4_5,
        POSITIVE_5,
        POSITIVE_5_5,
        POSITIVE_6,
        POSITIVE_6_5,
        POSITIVE_7,
    }
}
