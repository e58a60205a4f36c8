namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Indicates spooling is not allowed on the device ( e.g. Sleep mode ).
    /// </summary>
    public class DeviceControllerCannotWakeUpException : DeviceControllerException
    {

        public DeviceControllerCannotWakeUpException() : base() { }
        public DeviceControllerCannotWakeUpException(string message) : base(message) { }

    }
}
