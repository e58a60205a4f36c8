/*
 * String operator for key kmFaxForwardEmailAddr, with maximum length set to 128.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class FaxForwardMailAddressOp : TemplateStringOp
  {

    public FaxForwardMailAddressOp()
        : base(6204, "kmFaxForwardEmailAddr", 4) 
    {
      setMaxLen(128);
    }
  }
}
