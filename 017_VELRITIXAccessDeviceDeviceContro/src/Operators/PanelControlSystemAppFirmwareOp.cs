/*
 * Hands 13 to the FirmwareInfoDetailOp constructor and reports the result as property 5359.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class PanelControlSystemAppFirmwareOp : FirmwareInfoDetailOp
    {
        public PanelControlSystemAppFirmwareOp()
            : base(13)
        {
            base.propID = 5359;
        }
    }
}
