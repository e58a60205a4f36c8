/*
 * String operator for key kmFaxForwardTel, with maximum length set to 64.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class FaxForwardFaxTelOp : TemplateStringOp
  {

    public FaxForwardFaxTelOp()
        : base(6187, "kmFaxForwardTel", 4) 
    {
      setMaxLen(64);
    }
  }
}
