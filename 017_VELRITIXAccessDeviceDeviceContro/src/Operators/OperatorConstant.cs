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

        /// <summary>Slot of the only key of the output model operators.</summary>
        public const int INDEX_OUTPUTMODEL = 0;

        /// <summary>Slot of the only key of the panel firmware operator.</summary>
        public const int INDEX_PANELFIRMWAREVERSION = 0;

        // Device index (the printer's hrDeviceIndex) of the output and finisher tables.
        public const int INDEX_OUTPUT_COLLATE_MODE = AIOConst.HR_DEVICE_INDEX;
        public const int INDEX_OUTPUT_OFFSET_MODE = AIOConst.HR_DEVICE_INDEX;
        public const int INDEX_OUTPUT_PAGEDELIVERYORIENTATION = AIOConst.HR_DEVICE_INDEX;
        public const int INDEX_PRINTER_STAPLER = AIOConst.HR_DEVICE_INDEX;
        public const int INDEX_PRINTER_STAPLER_PIN = AIOConst.HR_DEVICE_INDEX;
    }
}
