/*
 * Sleep-level status operator for property 0x140d, status type 1; all behaviour is inherited.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{

    public class SleepLevelUSBCableOp : SleepLevelStatusBaseOP
    {
        public SleepLevelUSBCableOp() : base(0x140d, 1) { }
    }
}
