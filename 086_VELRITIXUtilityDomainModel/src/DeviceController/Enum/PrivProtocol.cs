namespace VELRITIX.Utility.DomainModel.DeviceController.Enum
{
    /// <summary>
    /// SNMPv3 privacy (encryption) protocol, stored as v3_encription_type. DES is 0; AES means AES-128.
    /// The other spellings further down are aliases of the same values.
    /// </summary>
    public enum PrivProtocol
    {
        DES = 0,
        AES = 1,
        None = 2,
        /// <summary>Same value as DES.</summary>
        Des = DES,
        /// <summary>Same value as AES.</summary>
        Aes = AES,
        /// <summary>Same value as AES.</summary>
        AES128 = AES,
        /// <summary>Same value as AES.</summary>
        Aes128 = AES,
        // Members the callers use: 123's gateway's name of AES (AES-128 in CFB mode).
        CFB128_AES = AES
    }
}
