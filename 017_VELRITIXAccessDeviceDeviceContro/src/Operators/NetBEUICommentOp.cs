/*
 * Passes 10109, key kmNBcomment and kmNetworkIndex (1) to TemplateStringOp, adding nothing.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class NetBEUICommentOp : TemplateStringOp
  {
    private const int kmNetworkIndex = 1;

		public NetBEUICommentOp():base(10109,"kmNBcomment",kmNetworkIndex){}
  }
}
