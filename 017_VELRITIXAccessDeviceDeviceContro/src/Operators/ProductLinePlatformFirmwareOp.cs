/*
 * Hands 1 to the FirmwareInfoDetailOp constructor and reports the result as property 5344.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class ProductLinePlatformFirmwareOp : FirmwareInfoDetailOp
    {
        public ProductLinePlatformFirmwareOp()
            : base(1)
        {
            base.propID = 5344;
        }
    }
}
