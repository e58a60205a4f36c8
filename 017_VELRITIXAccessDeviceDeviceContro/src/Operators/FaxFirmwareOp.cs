/*
 * FaxFirmwareOp adds nothing of its own to FaxSystemFirmwareOp.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxFirmwareOp : FaxSystemFirmwareOp
    {
        public FaxFirmwareOp() : base()
        {
        }
    }
}
