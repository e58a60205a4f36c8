/*
 * Passes 8 to FirmwareInfoDetailOp, which does the reading, under property ID 5351.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class SendAppFirmwareOp : FirmwareInfoDetailOp
    {
        public SendAppFirmwareOp()
            : base(8)
        {
            base.propID = 5351;
        }
    }
}
