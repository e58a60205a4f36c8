/*
 * Sleep-level status operator for property 0x140e, status type 3; all behaviour is inherited.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{

    public class SleepLevelCardReaderOp : SleepLevelStatusBaseOP
    {
        public SleepLevelCardReaderOp() : base(0x140e, 3) { }
    }
}
