namespace VELRITIX.AccessDevice.AccountController.SNMP.Operators
{
    /// <summary>
    /// BER tags of the SNMP value types the account operators set (ITU-T X.690), the numbers
    /// SnmpValue.Type holds.
    /// </summary>
    public enum BerType
    {
        Integer = 0x02,
        BitString = 0x03,
        OctetString = 0x04
    }
}
