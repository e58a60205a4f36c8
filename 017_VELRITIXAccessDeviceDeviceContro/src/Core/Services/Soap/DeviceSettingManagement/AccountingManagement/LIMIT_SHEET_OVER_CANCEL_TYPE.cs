namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement
{
    /// <summary>
    /// What happens when an account goes over its limit.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    public enum LIMIT_SHEET_OVER_CANCEL_TYPE
    {
        /// <remarks/>
        OFF,
        /// <remarks/>
        ON_BY_LIMIT,
        /// <remarks/>
        ON_BY_MAG_RATE
    }
}
