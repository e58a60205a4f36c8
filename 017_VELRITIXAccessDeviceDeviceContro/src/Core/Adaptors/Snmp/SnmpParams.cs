/*
 * Holds the SNMP connection and security settings of one device and converts them to and from a
 * Hashtable keyed by the SnmpTarget constants. The Hashtable constructor casts each entry it finds
 * to the property's type, so the table must carry the types that ToHashtable writes: int, string
 * or the enum. Both directions use the same keys, so a table written by ToHashtable and read back
 * reproduces the settings.
 */
using System.Collections;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp
{
    /// <summary>
    /// SNMP settings of one device. ToHashtable writes them under the keys SnmpTarget reads, and
    /// the Hashtable constructor reads those keys back; missing or null entries keep the
    /// defaults (port 161, timeout 5000 ms, communities "public", AuthPriv with SHA1 and AES).
    /// </summary>
    public class SnmpParams : BaseParams
    {
        /// <summary>
        /// Every setting keeps its initializer; only the address comes from the caller.
        /// </summary>
        public SnmpParams(string address) : base(address)
        {
        }

        /// <summary>
        /// The address is cast without a check, so a missing SNMP_ADDRESS entry passes null to the
        /// base. An entry of the wrong boxed type, such as a long for the port, throws
        /// InvalidCastException at its unboxing cast.
        /// </summary>
        public SnmpParams(Hashtable targetinfo) : base((string)targetinfo[SnmpTarget.SNMP_ADDRESS])
        {
            object value = targetinfo[SnmpTarget.SNMP_PORT];
            if (value != null)
                Port = (int)value;
            value = targetinfo[SnmpTarget.SNMP_TIMEOUT];
            if (value != null)
                Timeout = (int)value;
            value = targetinfo[SnmpTarget.SNMP_RETRIES];
            if (value != null)
                Retry = (int)value;
            value = targetinfo[SnmpTarget.SNMP_READ_COMMUNITY];
            if (value != null)
                ReadCommunity = (string)value;
            value = targetinfo[SnmpTarget.SNMP_WRITE_COMMUNITY];
            if (value != null)
                WriteCommunity = (string)value;
            value = targetinfo[SnmpTarget.SNMP_BUFFER_SIZE];
            if (value != null)
                BufferSize = (int)value;
            // An enum entry may be the boxed enum or its boxed underlying int, because unboxing to
            // an enum accepts either.
            value = targetinfo[SnmpTarget.SNMP_VERSION];
            if (value != null)
                Protocol = (ProtocolVersion)value;
            value = targetinfo[SnmpTarget.SNMP_V3_LEVEL];
            if (value != null)
                Level = (SecLevel)value;
            value = targetinfo[SnmpTarget.SNMP_V3_ENCRYPTION];
            if (value != null)
                Encryption = (PrivProtocol)value;
            value = targetinfo[SnmpTarget.SNMP_V3_HASH];
            if (value != null)
                Hash = (AuthProtocol)value;
            value = targetinfo[SnmpTarget.SNMP_V3_USER];
            if (value != null)
                User = (string)value;
            value = targetinfo[SnmpTarget.SNMP_V3_PASSWORD];
            if (value != null)
                Password = (string)value;
            value = targetinfo[SnmpTarget.SNMP_V3_PRIVACY_PASSWORD];
            if (value != null)
                PrivacyPassword = (string)value;
            value = targetinfo[SnmpTarget.SNMP_V3_CONTEXT_NAME];
            if (value != null)
                ContextName = (string)value;
        }

        public string ReadCommunity { get; set; } = "public";

        public string WriteCommunity { get; set; } = "public";

        public int Port { get; set; } = 161;

        /// <summary>Milliseconds.</summary>
        public int Timeout { get; set; } = 5000;

        /// <summary>
        /// Has no initializer, so it stays 0 unless the table supplies a value.
        /// </summary>
        public int Retry { get; set; }

        /// <summary>
        /// Defaults to 65535.
        /// </summary>
        public int BufferSize { get; set; } = 0xffff;

        /// <summary>
        /// Has no initializer, so it holds the enum's zero value unless the table sets it.
        /// </summary>
        public ProtocolVersion Protocol { get; set; }

        public SecLevel Level { get; set; } = SecLevel.AuthPriv;

        public PrivProtocol Encryption { get; set; } = PrivProtocol.AES;

        public AuthProtocol Hash { get; set; } = AuthProtocol.SHA1;

        public string User { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        public string PrivacyPassword { get; set; } = string.Empty;

        public string ContextName { get; set; } = string.Empty;

        /// <summary>The settings as a target table for SnmpTarget.</summary>
        public Hashtable ToHashtable()
        {
            // Writes every setting, including defaults still in place, so the returned table
            // always carries all fifteen keys.
            return new Hashtable
            {
                { SnmpTarget.SNMP_ADDRESS, Address },
                { SnmpTarget.SNMP_PORT, Port },
                { SnmpTarget.SNMP_TIMEOUT, Timeout },
                { SnmpTarget.SNMP_RETRIES, Retry },
                { SnmpTarget.SNMP_READ_COMMUNITY, ReadCommunity },
                { SnmpTarget.SNMP_WRITE_COMMUNITY, WriteCommunity },
                { SnmpTarget.SNMP_BUFFER_SIZE, BufferSize },
                { SnmpTarget.SNMP_VERSION, Protocol },
                { SnmpTarget.SNMP_V3_LEVEL, Level },
                { SnmpTarget.SNMP_V3_ENCRYPTION, Encryption },
                { SnmpTarget.SNMP_V3_HASH, Hash },
                { SnmpTarget.SNMP_V3_USER, User },
                { SnmpTarget.SNMP_V3_PASSWORD, Password },
                { SnmpTarget.SNMP_V3_PRIVACY_PASSWORD, PrivacyPassword },
                { SnmpTarget.SNMP_V3_CONTEXT_NAME, ContextName },
            };
        }

        /// <summary>Writes the same settings into the table given (a null table gets a new one).</summary>
        public Hashtable ToHashtable(Hashtable otherParams)
        {
            // Overwrites matching keys and keeps every other entry. The table passed in is changed
            // and returned, not copied.
            otherParams ??= new Hashtable();
            foreach (DictionaryEntry entry in ToHashtable())
            {
                otherParams[entry.Key] = entry.Value;
            }
            return otherParams;
        }

        public SnmpParams Clone()
        {
            // Makes a shallow copy. The properties declared here are ints, enums and strings, and
            // .NET strings cannot be changed, so the clone shares no state that can change under
            // it.
            return (SnmpParams)MemberwiseClone();
        }
    }
}
