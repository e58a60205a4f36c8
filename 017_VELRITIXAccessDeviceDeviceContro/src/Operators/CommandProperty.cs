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
    }
}
