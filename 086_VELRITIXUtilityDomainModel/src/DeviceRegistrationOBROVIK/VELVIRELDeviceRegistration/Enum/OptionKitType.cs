namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Option kit kinds reported in a registration request. The names are written to the XML as they
    /// stand (Firware_Version keeps its spelling).
    /// </summary>
    public enum OptionKitType
    {
        Sleep,
        Language1,
        Language2,
        Language3,
        Language4,
        Language5,
        Language6,
        Language7,
        Address_Size,
        Applied_Option,
        Duplex,
        Firware_Version,
        Panel_Language,
        Print_Speed,
        Random,
        SubMenu,
        ExpandMemory,
        HardDisk,
        Fax,
        WirelessNetworkInterface,
        WiFiDirect,
        DataOverwriteSanitizer,
        FieryController,
        SecureWatermark
    }
}
