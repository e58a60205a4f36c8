/*
 * Passes 7 to FirmwareInfoDetailOp, which does the reading, under property ID 60001.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class PrintAppFirmwareOp : FirmwareInfoDetailOp
    {
        public PrintAppFirmwareOp()
            : base(7)
        {
            base.propID = 60001;
        }
    }
}
