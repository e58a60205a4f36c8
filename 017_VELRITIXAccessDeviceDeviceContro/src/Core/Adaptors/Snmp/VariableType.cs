namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp
{
    internal enum VariableType : byte
    {
        Boolean = 0x01,
        Integer = 0x02,
        BitStr = 0x03,
        OctetStr = 0x04,
        Null = 0x05,
        ObjectID = 0x06,
        Sequence = 0x10,
        Set = 0x11,

        IPAddress = 0x40,//0x00+0x40
        Counter32,
        Gauge,//0x02+0x40
        Timeticks,
        Opaque,
        /// <summary>
        /// Counter32, Gauge, Timeticks and Opaque take 0x41 to 0x44 by auto-increment, so inserting
        /// a member above here shifts their tags on the wire.
        /// </summary>
        Counter64 = 0x06 + 0x40,
        UInteger,
        OpaqueFloat = 0x78,
        OpaqueDouble,

        //context specific
        NoSuchObject = 0x80,
        /// <summary>
        /// NoSuchInstance and EndOfMibView follow as 0x81 and 0x82; a GETNEXT walk stops on
        /// EndOfMibView.
        /// </summary>
        NoSuchInstance,
        EndOfMibView,

        /// <summary>NSAP address (0x45), the one application tag the auto-increment above skips.</summary>
        NsapAddress = 0x45,

        // Other names the adaptor uses for the same tags.
        OctetString = OctetStr,
        String = OctetStr,
        IpAddress = IPAddress,
        Gauge32 = Gauge,
    }
}
