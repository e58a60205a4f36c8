namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public enum CASSETTE_TYPE
    {
        CASSETTE_1,
        CASSETTE_2,
        CASSETTE_3,
        CASSETTE_4,
        CASSETTE_5,
        CASSETTE_6,
        CASSETTE_7,
        CASSETTE_8,
        NONE,
    }
}
