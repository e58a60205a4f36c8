/*
 * String operator for key kmFaxForwardSMBpath, with maximum length set to 128.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class FaxForwardSmbPathOp : TemplateStringOp
  {

    public FaxForwardSmbPathOp()
        : base(6199, "kmFaxForwardSMBpath", 4) 
    {
      setMaxLen(128);
    }
  }
}
