/*
 * Builds a connection-settings table from device adaptor parameters by mapping each field to a
 * fixed string key for SNMP and SOAP access. The extension method is self-contained and keeps no
 * state between calls. The SNMPv3 fields are added whichever SNMP version is chosen.
 */
using System;
using System.Collections;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;

namespace VELRITIX.AccessDevice.DeviceController.Extensions;

/// <summary>
/// The device adaptor params extension.
/// </summary>
public static class DeviceAdaptorParamsExtension
{
    /// <summary>
    /// Converts the device adaptor params to a hashtable of connection settings.
    /// </summary>
    public static Hashtable ToHashTable(this DeviceAdaptorParams deviceAdaptorParams)
    {
        // SnmpTimeout is taken as seconds and stored as whole milliseconds, so 2.5 becomes 2500. A
        // true IsUseSnmpv1v2 selects Ver1 and false selects Ver3. The buffer size, SOAP flag and
        // port 9091 stay the same for every input.
        return new Hashtable
        {
            { "snmp-readcomm", deviceAdaptorParams.ReadCommunity },
            { "snmp-writecomm", deviceAdaptorParams.WriteCommunity },
            { "snmp-timeout", (int)TimeSpan.FromSeconds(deviceAdaptorParams.SnmpTimeout).TotalMilliseconds},
            { "snmp-retry", deviceAdaptorParams.SnmpRetries},
            { "receive-buffer-size", 65535 },
            { "address", deviceAdaptorParams.IpAddress },
            { "snmp-version", deviceAdaptorParams.IsUseSnmpv1v2 ? ProtocolVersion.Ver1 : ProtocolVersion.Ver3 },
            { "snmp-v3-encryption", deviceAdaptorParams.SnmpV3EncryptionType },
            { "snmp-v3-hash", deviceAdaptorParams.SnmpV3AuthentycationMethod },
            { "snmp-v3-usr", deviceAdaptorParams.SnmpV3UserName },
            { "snmp-v3-pwd", deviceAdaptorParams.SnmpV3Password },
            { "snmp-v3-priv-pwd", deviceAdaptorParams.SnmpV3PrivacyPassword },
            { "soap-is-use", true },
            { "soap-usr", deviceAdaptorParams.LoginUserName },
            { "soap-pwd", deviceAdaptorParams.LoginPassword},
            { "soap-port", 9091 }
        };
    }
}
