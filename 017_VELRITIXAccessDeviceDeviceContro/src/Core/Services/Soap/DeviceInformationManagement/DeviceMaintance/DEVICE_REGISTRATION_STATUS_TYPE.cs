namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance
{
    /// <summary>
    /// Registration state of the device at the maintenance manager; only the states the callers
    /// name (not registered, established).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public enum DEVICE_REGISTRATION_STATUS_TYPE
    {
        REGS_NOREGI,
        REGS_ESTABLISH,
    }
}
