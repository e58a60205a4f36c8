namespace VELRITIX.Worker.DeviceSettings.Constants
{
    /// <summary>
    /// Values of on/off device settings as the settings grids carry them.
    /// </summary>
    public static class DeviceSettings
    {
        public const string On = "On";
        public const string Off = "Off";
    }
}
