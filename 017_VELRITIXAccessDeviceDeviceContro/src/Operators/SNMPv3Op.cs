/*
 * Six property operators for SNMPv3 settings, each a thin subclass that hands a property id, a
 * device key and network index 1 to a template base class. The privacy-mode and protocol-mode
 * operators use TemplateIntOp and also pass an enum type for their values. The four user-name and
 * password operators use TemplateStringOp.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

/// <summary>
/// Binds property 10154 to the encrypted-communication key and passes SnmpV3PrivacyModeEnable as
/// the value type.
/// </summary>
public class SNMPv3PrivacyModeOp : TemplateIntOp
{
    private const int kmNetworkIndex = 1;

    public SNMPv3PrivacyModeOp()
        : base(10154, "kmGrowthModelEncryptedCommunication", kmNetworkIndex,
            typeof(SnmpV3PrivacyModeEnable))
    {
    }
}

/// <summary>
/// Binds property 10150 to the SNMPv3 enable key and passes SnmpV3Enable as the value type.
/// </summary>
public class SNMPv3ProtocolModeOp : TemplateIntOp
{
    private const int kmNetworkIndex = 1;

    public SNMPv3ProtocolModeOp()
        : base(10150, "kmGrowthModelSNMPv3enable", kmNetworkIndex, typeof(SnmpV3Enable))
    {
    }
}

public class SNMPv3ROPasswordOp : TemplateStringOp
{
    private const int kmNetworkIndex = 1;

    public SNMPv3ROPasswordOp()
        : base(10156, "kmGrowthModelReadOnlyUserPassword", kmNetworkIndex)
    {
    }
}

public class SNMPv3ROUserNameOp : TemplateStringOp
{
    private const int kmNetworkIndex = 1;

    public SNMPv3ROUserNameOp()
        : base(10155, "kmGrowthModelReadOnlyUserName", kmNetworkIndex)
    {
    }
}

public class SNMPv3RWPasswordOp : TemplateStringOp
{
    private const int kmNetworkIndex = 1;

    public SNMPv3RWPasswordOp()
        : base(10158, "kmGrowthModelReadWriteUserPassword", kmNetworkIndex)
    {
    }
}

public class SNMPv3RWUserNameOp : TemplateStringOp
{
    private const int kmNetworkIndex = 1;

    public SNMPv3RWUserNameOp()
        : base(10157, "kmGrowthModelReadWriteUserName", kmNetworkIndex)
    {
    }
}
