/*
 * Hands 15 to the FirmwareInfoDetailOp constructor and reports the result as property 5358.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class PackageVersionInfoFirmwareOp : FirmwareInfoDetailOp
    {
        public PackageVersionInfoFirmwareOp()
            : base(15)
        {
            base.propID = 5358;
        }
    }
}
