/*
 * Binds property 6180 to kmFaxForwardEnable as an integer with On3Off4Enum values.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxForwardEnableOp : TemplateIntOp
    {
        public FaxForwardEnableOp() : base(6180, "kmFaxForwardEnable", 4, typeof(On3Off4Enum)) { }
    }
}
