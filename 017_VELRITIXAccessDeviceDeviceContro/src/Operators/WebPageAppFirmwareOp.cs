/*
 * Passes 11 to FirmwareInfoDetailOp, which does the reading, under property ID 5354.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class WebPageAppFirmwareOp : FirmwareInfoDetailOp
    {
        public WebPageAppFirmwareOp()
            : base(11)
        {
            propID = 5354;
        }
    }
}
