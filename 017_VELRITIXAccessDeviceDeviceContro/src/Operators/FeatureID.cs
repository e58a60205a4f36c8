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

        /// <summary>The stapler of the printer (DeviceValue.Stapler).</summary>
        public const int PRINTER_STAPLER = 5007;

        /// <summary>
        /// No caller fixes the ids below; init replaces them by the id the operator is created for.
        /// </summary>
        public const int OUTPUT_MODEL_DESC = 0x7EA0;

        public const int OUTPUT_COLLATE_MODE = 0x7EA1;

        public const int OUTPUT_OFFSET_MODE = 0x7EA2;

        public const int OUTPUT_PAGEDELIVERYORIENTATION = 0x7EA3;

        public const int PRINTER_STAPLER_PIN = 0x7EA4;

        public const int STAPLER_BOARD_ATTACHED = 0x7EA5;

        public const int FINISHER_CONNECTED = 0x7EA6;

        public const int WSD_PRINT_ENABLED = 0x7EA7;
    }
}
