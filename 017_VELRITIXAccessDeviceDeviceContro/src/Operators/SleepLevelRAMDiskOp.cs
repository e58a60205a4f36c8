/*
 * Sleep-level status operator for property 0x140f, status type 2; all behaviour is inherited.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{

    public class SleepLevelRAMDiskOp : SleepLevelStatusBaseOP
    {
        public SleepLevelRAMDiskOp() : base(0x140f, 2) { }
    }
}
