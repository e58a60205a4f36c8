namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Device controller property ids of the external address book settings the fax address book
    /// convertors read and write.
    /// </summary>
    public enum KmwsPropertyID
    {
        // No caller fixes the ids below (range 0x7A00-0x7A7F).
        ClassName = 0x7A04,
        IntegrationSearchScope = 0x7A05,
        AuthenticationMode = 0x7A06,
        UIName = 0x7A07,
        AccessURL = 0x7A08,
    }
}
