/*
 * String operator for key kmFaxForwardFTPpassword, with maximum length set to 64.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class FaxForwardFtpPswOp : TemplateStringOp
  {

    public FaxForwardFtpPswOp()
        : base(6202, "kmFaxForwardFTPpassword", 4) 
    {
      setMaxLen(64);
    }
  }
}
