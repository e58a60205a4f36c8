/*
 * Exposes the LAN interface mode as property 10002 through TemplateIntAutoLoadOp. It passes key
 * kmNetworkLANinterface, network index 1, a further number 2107154 and true; what those last two
 * mean is decided by the base class.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

/// <summary>
///     LAN type operator
/// </summary>
internal class TcpIpEthernetModeOp : TemplateIntAutoLoadOp
{
    private const int kmNetworkIndex = 1;

    /// <summary>
    ///     Constructor
    /// </summary>
    public TcpIpEthernetModeOp()
        : base(10002, "kmNetworkLANinterface", kmNetworkIndex, 2107154, true)
    {
    }
}
