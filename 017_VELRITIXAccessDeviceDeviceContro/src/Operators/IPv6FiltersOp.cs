/*
 * Passes 10051, OperatorDataImpl.KEYNAME and kmNetworkIndex (1) to TemplateIntOp, adding nothing.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class IPv6FiltersOp : TemplateIntOp
  {
    private const int kmNetworkIndex = 1;

    public IPv6FiltersOp()
      : base(10051, OperatorDataImpl.KEYNAME, kmNetworkIndex){}
  }
}
