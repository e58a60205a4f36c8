/*
 * String operator for key kmFaxForwardFTPpath, with maximum length set to 128.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class FaxForwardFtpPathOp : TemplateStringOp
  {

    public FaxForwardFtpPathOp()
        : base(6203, "kmFaxForwardFTPpath", 4) 
    {
      setMaxLen(128);
    }
  }
}
