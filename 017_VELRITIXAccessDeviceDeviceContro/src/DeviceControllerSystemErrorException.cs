namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    ///     This exception is thrown when the device reports a system error.
    /// </summary>
    public class DeviceControllerSystemErrorException : DeviceControllerException
    {

        /// <summary>
        /// No constructor takes an inner exception, so the original cause cannot be attached.
        /// </summary>
        public DeviceControllerSystemErrorException() : base() { }
        public DeviceControllerSystemErrorException(string message) : base(message) { }
    }
}
