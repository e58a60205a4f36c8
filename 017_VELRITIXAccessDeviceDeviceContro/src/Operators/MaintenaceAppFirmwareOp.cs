/*
 * Passes 5 to FirmwareInfoDetailOp, which does the reading, and sets property ID 5348.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class MaintenaceAppFirmwareOp : FirmwareInfoDetailOp
    {
        public MaintenaceAppFirmwareOp()
            : base(5)
        {
            base.propID = 5348;
        }
    }
}
