namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public enum COMBINE_PERMIT_PROHIBIT_TYPE
    {
        NO_LIMITATION,
        ONLY_USE_2_IN_1_AND_4_IN_1,
        ONLY_USE_4_IN_1,
        Off,
        Permit_2_in_1_and_4_in_1_only,
        Permit_4_in_1_only,
    }
}
