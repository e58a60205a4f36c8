using System;

namespace NetGW.Utility.DomainModel.VelvirelIntegration
{
    /// <summary>
    /// Thrown when data is sent for a device that the cloud does not know yet.
    /// </summary>
    public class DeviceNotRegisteredException : Exception
    {
        public DeviceNotRegisteredException()
            : base("The device is not registered with the cloud.")
        {
        }

        public DeviceNotRegisteredException(string message)
            : base(message)
        {
        }
    }
}
