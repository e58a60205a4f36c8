namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Strings that DeviceController reports, to compare its answers with.
    /// </summary>
    public static class DeviceControllerString
    {
        /// <summary>Device generation names (DeviceController.GetDeviceGeneration).</summary>
        public static class DeviceGeneration
        {
            public const string WC3 = "WC3";
        }
    }
}
