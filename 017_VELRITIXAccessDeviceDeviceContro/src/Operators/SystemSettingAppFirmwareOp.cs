/*
 * Hands 4 to the FirmwareInfoDetailOp constructor and reports the result as property 5347.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class SystemSettingAppFirmwareOp : FirmwareInfoDetailOp
    {
        public SystemSettingAppFirmwareOp()
            : base(4)
        {
            base.propID = 5347;
        }
    }
}
