/*
 * Gathers the text identifiers of the home menu utility buttons as constants. Several names differ
 * from their values: UNIVERSAL_MODE holds "ACCESSIBILITY", SYSTEM_MENU holds "SYSTEM",
 * DEVICE_INFORMATION holds "REFERENCE" and NETWORK_SETTINGS holds "NETWORK_SETTING". Compare
 * against the value, not the constant's name.
 */
namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public sealed class HomeMenuUtilityButton
    {
        public const string STATUS = "STATUS";
        public const string HELP = "HELP";
        public const string LANGUAGE = "LANGUAGE";
        public const string UNIVERSAL_MODE = "ACCESSIBILITY";
        public const string PROGRAM = "PROGRAM";
        public const string DIGITAL_NOTE = "DIGITAL_NOTE";
        public const string SYSTEM_MENU = "SYSTEM";
        public const string DEVICE_INFORMATION = "REFERENCE";
        public const string WIFI_DIRECT = "WIFI_DIRECT";
        public const string PAPER_CONFIRMATION = "PAPER_CONFIRMATION";
        public const string FAX_RECEPTION_HISTORY = "FAX_RECEPTION_HISTORY";
        public const string FAX_TRANSMISSION_HISTORY = "FAX_TRANSMISSION_HISTORY";
        public const string NONE = "NONE";
        public const string COUNTER = "COUNTER";
        public const string NUMERIC_KEYPAD = "NUMERIC_KEYPAD";
        public const string USER_PROPERTY = "USER_PROPERTY";
        public const string NETWORK_SETTINGS = "NETWORK_SETTING";
    }
}
