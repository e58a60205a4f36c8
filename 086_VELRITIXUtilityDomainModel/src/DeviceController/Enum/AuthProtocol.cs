namespace VELRITIX.Utility.DomainModel.DeviceController.Enum
{
    /// <summary>
    /// SNMPv3 authentication (hash) protocol, stored as v3_authentication_method. MD5 is 0. The other
    /// spellings further down are aliases of the same values.
    /// </summary>
    public enum AuthProtocol
    {
        MD5 = 0,
        SHA = 1,
        SHA2_224 = 2,
        SHA2_256 = 3,
        SHA2_384 = 4,
        SHA2_512 = 5,
        None = 6,
        /// <summary>Same value as SHA.</summary>
        SHA1 = SHA,
        /// <summary>Same value as SHA.</summary>
        Sha1 = SHA,
        /// <summary>Same value as SHA2_224.</summary>
        SHA224 = SHA2_224,
        /// <summary>Same value as SHA2_256.</summary>
        SHA256 = SHA2_256,
        /// <summary>Same value as SHA2_384.</summary>
        SHA384 = SHA2_384,
        /// <summary>Same value as SHA2_512.</summary>
        SHA512 = SHA2_512,
        // Members the callers use.
        Md5 = MD5
    }
}
