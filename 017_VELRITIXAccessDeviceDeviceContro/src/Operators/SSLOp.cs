/*
 * Four SSL-related integer operators built on TemplateIntOp, each with network index 1 and an enum
 * value type. Only SSLEnableOp supplies a device key and uses On3Off4Enum. The HTTP, IPPS and
 * server-encryption operators pass an empty key and use ON3OFF4.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class SSLEnableOp : TemplateIntOp
{
    private const int kmNetworkIndex = 1;

    public SSLEnableOp() : base(10200, "kmGrowthModelSSLenable", kmNetworkIndex, typeof(On3Off4Enum))
    {
    }
}

public class SSLHttpSecurityOp : TemplateIntOp
{
    private const int kmNetworkIndex = 1;

    public SSLHttpSecurityOp() : base(10203, "", kmNetworkIndex, typeof(ON3OFF4))
    {
    }
}

public class SSLIppsSecurityOp : TemplateIntOp
{
    private const int kmNetworkIndex = 1;

    public SSLIppsSecurityOp() : base(10202, "", kmNetworkIndex, typeof(ON3OFF4))
    {
    }
}

public class SSLServerEncryptionOp : TemplateIntOp
{
    private const int kmNetworkIndex = 1;

    public SSLServerEncryptionOp() : base(10201, "", kmNetworkIndex, typeof(ON3OFF4))
    {
    }
}
