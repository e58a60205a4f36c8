namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Logic types of the model tables that say over which channel an operator reads a
    /// property.
    /// </summary>
    public static class OperatorConstant
    {
        /// <summary>The property is read over SNMP (the standard MIB objects).</summary>
        public const int SNMP = 1;

        /// <summary>The property is read with a PJL query (the device's own objects).</summary>
        public const int PJL = 2;
    }
}
