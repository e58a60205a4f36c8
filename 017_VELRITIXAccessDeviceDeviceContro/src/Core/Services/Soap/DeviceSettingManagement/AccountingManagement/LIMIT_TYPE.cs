namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    public enum LIMIT_TYPE
    {
        /// <remarks/>
        LIMIT_TYPE_1,

        /// <remarks/>
        LIMIT_TYPE_2,

        /// <remarks/>
        OFF,
    }
}
