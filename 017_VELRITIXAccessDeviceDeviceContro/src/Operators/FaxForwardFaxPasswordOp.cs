/*
 * String operator for key kmFaxForwardFcdPasswd, with maximum length set to 20.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class FaxForwardFaxPasswordOp : TemplateStringOp
  {

    public FaxForwardFaxPasswordOp()
        : base(6189, "kmFaxForwardFcdPasswd", 4) 
    {
      setMaxLen(20);
    }
  }
}
