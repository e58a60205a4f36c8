namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public sealed class SleepLevelJobSeparatorOp : AnySleepLevelStatusOp // Non-standard sleep level is required. So, Basic class is changed.
    {
        /// <summary>
        /// Sleep status of the job separator, status type 10.
        /// </summary>
        public SleepLevelJobSeparatorOp() : base(0x1448, 10) { }
    }
}
