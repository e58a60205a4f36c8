namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Ids of device system properties read through IDeviceController.GetProperty.
    /// </summary>
    public enum SystemProperty
    {
        // No caller fixes the ids below (from 0x7D00 on).
        AuthenticationInformation = 0x7D00,
    }
}
