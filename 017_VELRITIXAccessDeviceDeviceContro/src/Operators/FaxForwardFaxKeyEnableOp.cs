/*
 * Binds property 6190 to kmFaxForwardCodedKeyIdEnable as an integer with On3Off4Enum values.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxForwardFaxKeyEnableOp : TemplateIntOp
    {
        public FaxForwardFaxKeyEnableOp() : base(6190, "kmFaxForwardCodedKeyIdEnable", 4, typeof(On3Off4Enum)) { }
    }
}
