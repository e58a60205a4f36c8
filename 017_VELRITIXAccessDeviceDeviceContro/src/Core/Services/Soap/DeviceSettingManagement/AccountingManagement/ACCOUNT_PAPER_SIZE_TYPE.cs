namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement
{
    /// <summary>
    /// Paper sizes of a media counter, read and written by name: the names of 033's model media
    /// size lists (AccountModelGroupHandler).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    public enum ACCOUNT_PAPER_SIZE_TYPE
    {
        NONE,
        A3,
        B4,
        A4,
        B5,
        A5,
        FOLIO,
        LEDGER,
        LEGAL,
        LETTER,
        STATEMENT,
    }
}
