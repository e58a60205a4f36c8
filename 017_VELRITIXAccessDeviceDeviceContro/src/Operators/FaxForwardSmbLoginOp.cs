/*
 * String operator for key kmFaxForwardSMBuserName, with maximum length set to 64.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class FaxForwardSmbLoginOp : TemplateStringOp
  {

    public FaxForwardSmbLoginOp()
        : base(6196, "kmFaxForwardSMBuserName", 4) 
    {
      setMaxLen(64);
    }
  }
}
