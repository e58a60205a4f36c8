/*
 * Integer operator for key kmFaxForwardTime, typed by FaxForwardTime.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class FaxForwardTimeOp : TemplateIntOp
  {

    public FaxForwardTimeOp() : base(6182, "kmFaxForwardTime", 4, typeof(FaxForwardTime)) {}
  }
}
