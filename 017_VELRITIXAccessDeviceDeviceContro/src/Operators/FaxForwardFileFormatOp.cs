/*
 * Integer operator for key kmFaxForwardFileDataType, typed by the FaxForwardFileFormat enum.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class FaxForwardFileFormatOp : TemplateIntOp
  {

    public FaxForwardFileFormatOp() : base(6181, "kmFaxForwardFileDataType", 4, typeof(FaxForwardFileFormat)) {}

  }
}
