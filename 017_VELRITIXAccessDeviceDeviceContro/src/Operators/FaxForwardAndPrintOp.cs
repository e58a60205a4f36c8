/*
 * Binds property 6185 to kmFaxForwardAndPrint as an integer with On3Off4Enum values.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxForwardAndPrintOp : TemplateIntOp
    {
        public FaxForwardAndPrintOp() : base(6185, "kmFaxForwardAndPrint", 4, typeof(On3Off4Enum)) { }
    }
}
