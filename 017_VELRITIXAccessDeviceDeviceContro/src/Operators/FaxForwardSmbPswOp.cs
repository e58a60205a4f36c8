/*
 * String operator for key kmFaxForwardSMBpassword, with maximum length set to 64.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class FaxForwardSmbPswOp : TemplateStringOp
  {

    public FaxForwardSmbPswOp()
        : base(6198, "kmFaxForwardSMBpassword", 4) 
    {
      setMaxLen(64);
    }
  }
}
