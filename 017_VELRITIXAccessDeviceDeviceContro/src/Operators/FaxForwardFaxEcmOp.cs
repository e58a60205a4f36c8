/*
 * Binds property 6195 to kmFaxForwardEcm as an integer with On3Off4Enum values.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxForwardFaxEcmOp : TemplateIntOp
    {
        public FaxForwardFaxEcmOp() : base(6195, "kmFaxForwardEcm", 4, typeof(On3Off4Enum)) { }
    }
}
