/*
 * String operator for key kmFaxForwardFTPuserName, with maximum length set to 64.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class FaxForwardFtpLoginOp : TemplateStringOp
  {

    public FaxForwardFtpLoginOp()
        : base(6200, "kmFaxForwardFTPuserName", 4) 
    {
      setMaxLen(64);
    }
  }
}
