/*
 * Sleep-level status operator for property 0x1412, status type 5; all behaviour is inherited.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{

    public class SleepLevelFaxOp : SleepLevelStatusBaseOP
    {
        public SleepLevelFaxOp() : base(0x1412, 5) { }
    }
}
