/*
 * Passes 10215, key kmsvLPenable, kmNetworkIndex (1) and typeof(ON3OFF4) to TemplateIntOp; nothing
 * else.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  internal class LDPEnableOp : TemplateIntOp
  {
    private const int kmNetworkIndex = 1;

    public LDPEnableOp()
      : base(10215, "kmsvLPenable", kmNetworkIndex,
              typeof(ON3OFF4))
    {
    }
  }
}
