/*
 * Sleep-level status operator for property 0x142d, status type 6; all behaviour is inherited.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{

    public class SleepLevelParallelInterfaceOp : SleepLevelStatusBaseOP
    {
        public SleepLevelParallelInterfaceOp() : base(0x142d, 6) { }
    }
}
