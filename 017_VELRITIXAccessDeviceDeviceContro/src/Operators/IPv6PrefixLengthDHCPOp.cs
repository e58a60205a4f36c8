/*
 * Passes 10033, the kmnetTcpipIpv6LinkStatefulAddressPrefix key and kmNetworkIndex (1) to
 * TemplateIntOp; nothing else.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class IPv6PrefixLengthDHCPOp : TemplateIntOp
  {
    private const int kmNetworkIndex = 1;
    public IPv6PrefixLengthDHCPOp()
      : base(10033, "kmnetTcpipIpv6LinkStatefulAddressPrefix", kmNetworkIndex)
    {

    }


  }
}
