namespace VELRITIX.Utility.DomainModel.DeviceController.Enum
{
    /// <summary>
    /// SNMP protocol version. The other spellings further down are aliases of the same values.
    /// </summary>
    public enum ProtocolVersion
    {
        V1 = 0,
        V2 = 1,
        V3 = 2,
        /// <summary>Same value as V1.</summary>
        SNMPv1 = V1,
        /// <summary>Same value as V1.</summary>
        Ver1 = V1,
        /// <summary>Same value as V1.</summary>
        Snmp1 = V1,
        /// <summary>Same value as V2.</summary>
        SNMPv2 = V2,
        /// <summary>Same value as V3.</summary>
        SNMPv3 = V3,
        /// <summary>Same value as V3.</summary>
        Ver3 = V3,
        /// <summary>Same value as V3.</summary>
        Snmp3 = V3
    }
}
