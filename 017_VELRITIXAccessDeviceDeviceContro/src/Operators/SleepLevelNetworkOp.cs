/*
 * Sleep-level status operator for property 0x140c, status type 0; all behaviour is inherited.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{

    public class SleepLevelNetworkOp : SleepLevelStatusBaseOP
    {
        public SleepLevelNetworkOp() : base(0x140c, 0) { }
    }
}
