/*
 * Passes 10108, key kmNBworkgroup and kmNetworkIndex (1) to TemplateStringOp, adding nothing.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class NetBEUIWorkGroupOp : TemplateStringOp
  {
    private const int kmNetworkIndex = 1;

    public NetBEUIWorkGroupOp():base(10108,"kmNBworkgroup",kmNetworkIndex){}
  }
}
