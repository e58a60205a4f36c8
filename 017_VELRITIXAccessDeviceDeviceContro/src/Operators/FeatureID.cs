namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Property IDs the operators take as their own, named by feature.
    /// </summary>
    public static class FeatureID
    {
        /// <summary>Total page count (DeviceValue.PageCount).</summary>
        public const int PAGE_COUNT = 5036;

        /// <summary>Panel firmware version (DeviceValue.PanelFirmware).</summary>
        public const int PANEL_FIRMWARE = 5049;

        /// <summary>Output tray model names (DeviceValue.OutputModelNames).</summary>
        public const int OUTPUT_MODEL_NAME = 5450;

        /// <summary>Operation panel messages (DeviceValue.PanelMessages).</summary>
        public const int PANEL_MESSAGE = 5750;
    }
}
