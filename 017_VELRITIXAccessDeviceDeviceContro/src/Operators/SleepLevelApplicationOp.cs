/*
 * Sleep-level status operator for property 0x1436, status type 9; all behaviour is inherited.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{

    public class SleepLevelApplicationOp : SleepLevelStatusBaseOP
    {
        public SleepLevelApplicationOp() : base(0x1436, 9) { }
    }
}
