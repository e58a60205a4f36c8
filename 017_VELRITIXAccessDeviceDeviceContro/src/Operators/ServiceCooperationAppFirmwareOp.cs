/*
 * Hands 14 to the FirmwareInfoDetailOp constructor and reports the result as property 5356.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class ServiceCooperationAppFirmwareOp : FirmwareInfoDetailOp
    {
        public ServiceCooperationAppFirmwareOp()
            : base(14)
        {
            base.propID = 5356;
        }
    }
}
