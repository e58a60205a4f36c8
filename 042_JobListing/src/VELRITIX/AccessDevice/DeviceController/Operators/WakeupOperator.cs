using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Wakes a device from sleep before the controllers talk to it, by asking it over SNMP for its
    /// state until it answers.
    /// </summary>
    public class WakeupOperator
    {
        private readonly string modelName;
        private readonly AdaptorParams adaptorParams;

        public WakeupOperator(string modelName, AdaptorParams adaptorParams)
        {
            this.modelName = modelName;
            this.adaptorParams = adaptorParams;
        }

        /// <summary>
        /// Throws DeviceControllerCannotWakeUpException when the device never answers.
        /// </summary>
        public void Wakeup()
        {
            SnmpDeviceController.GetController(this.modelName, this.adaptorParams).WakeUp();
        }
    }
}
