namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Property IDs of the device's general information, as the operators cast them.
    /// </summary>
    public enum CommandProperty
    {
        /// <summary>Device state text (DeviceValue.DeviceStatus).</summary>
        PROP_ID_STATUS = 5001,

        /// <summary>Location (DeviceValue.SysLocation).</summary>
        PROP_ID_DEVICE_LOCATION = 5002,

        /// <summary>System firmware (DeviceValue.SystemFirmware).</summary>
        PROP_ID_DEVICE_FIRMWARE = 5014,

        /// <summary>Device name (DeviceValue.SysName).</summary>
        PROP_ID_DEVICE_NAME = 5050,

        /// <summary>Brand name (DeviceValue.BrandName).</summary>
        PROP_ID_BRAND_NAME = 5041,

        /// <summary>Description (DeviceValue.Description).</summary>
        PROP_ID_DEVICE_DESCRIPTION = 5042,

        /// <summary>
        /// Sub-unit name, absolute name and indexes. No caller fixes these ids; init replaces
        /// them by the id the operator is created for.
        /// </summary>
        PROP_ID_SUBUNIT_NAME = 0x7EC0,
        PROP_ID_SUBUNIT_ABSOLUTE_NAME = 0x7EC1,
        PROP_ID_SUBUNIT_OBJECT_INDEX = 0x7EC2,
        PROP_ID_SUBUNIT_TABLE_INDEX = 0x7EC3,
    }
}
