/*
 * String operator for key kmFaxForwardFcdSubAddr, with maximum length set to 20.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class FaxForwardFaxSubAdrrOp : TemplateStringOp
  {

    public FaxForwardFaxSubAdrrOp()
        : base(6188, "kmFaxForwardFcdSubAddr", 4) 
    {
      setMaxLen(20);
    }
  }
}
