/*
 * Binds property 6192 to kmFaxForwardCodedBoxIdEnable as an integer with On3Off4Enum values.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxForwardFaxBoxEnableOp : TemplateIntOp
    {
        public FaxForwardFaxBoxEnableOp() : base(6192, "kmFaxForwardCodedBoxIdEnable", 4, typeof(On3Off4Enum)) { }
    }
}
