/*
 * Holds string literals used as device setting values, command names, root tag names, constraint
 * type identifiers and XML namespaces, plus arrays of every value of the three settings enums.
 * Once, during type initialization, it builds a map from each UI category to the UI sections whose
 * enum name starts with the category's name, and GetSections reads that map as an extension
 * method. Static readonly fields are initialized in textual order, so the enum arrays must stay
 * above categorySectionsMap, which would otherwise read null.
 */
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Constants
{
    public static class DeviceSettingsConstants
    {
        public const string ScanBasicCustom1 = "Custom 1";
        public const string ScanBasicCustom2 = "Custom 2";
        /// <summary>
        /// The API and UI forms differ only in letter case, so a case-sensitive ordinal comparison
        /// tells them apart and a case-insensitive one does not.
        /// </summary>
        public const string OnApiValue = "ON";
        public const string OffApiValue = "OFF";
        public const string OnUiValue = "On";
        public const string OffUiValue = "Off";

        public const string MPTray = "MP Tray";

        public const string FaxReception = "Fax memory RX box";

        public const string EnvelopeFeeder = "Envelope Feeder";
        public const string BulkFeeder = "Bulk Feeder";
        public const string Program = "Program";
        public const string PrinterOutputDeviceValue = "Printer Output";
        public static readonly IReadOnlyList<string> AllCassettes
            = new[] { "Cassette 1", "Cassette 2", "Cassette 3", "Cassette 4", "Cassette 5", "Cassette 6", "Cassette 7" };

        /// <summary>
        /// Get or update data
        /// </summary>
        public const string GetDeviceSettingsCommand = "get_device_setting";

        /// <summary>
        /// Set or update data
        /// </summary>
        public const string SetDeviceSettingsCommand = "set_device_setting";

        public const string MsteRootTagNameDefault = "DeviceDefaultSettings_v5_2";
        public const string MsteRootTagNameNetwork = "DeviceNetworkSettings_v5_2";
        public const string MsteRootTagNameSystem = "DeviceSystemSettings_v5_2";
        public const string MsteRootTagNameAdvanced = "DeviceAdvancedSettings_v5_2";

        public const string PropertyConstraintTypeUint = "uint";
        public const string PropertyConstraintTypeDecimal = "decimals";
        public const string PropertyConstraintTypeUintString = "uintstring";
        public const string PropertyConstraintTypeEmail = "email";
        public const string PropertyConstraintTypeServerName = "server-name";
        public const string PropertyConstraintTypeIPv4Address = "ipv4-address";
        public const string PropertyConstraintTypeIPv4SubnetMask = "ipv4-subnet-mask";
        public const string PropertyConstraintTypeTime = "time";
        public const string PropertyConstraintTypeWidthLength = "width-length";
        public const string SupportedParameterStub = "[[STUB]]";

        public const string OutputBin_FINISHER_TRAY_LEFT = "FINISHER_TRAY_LEFT";
        public const string OutputBin_FINISHER_TRAY_A = "FINISHER_TRAY_A";

        public const string Kmdevset = "kmdevset";
        public const string Kmpanelset = "kmpanelset";
        public const string KmdevsetXmlns = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting";
        public const string KmpanelsetXmlns = "http://www.cydalio.com/ws/km-wsdl/setting/panel_setting";

        /// <summary>
        /// Enum.GetValues returns values in ascending numeric order, not declaration order, so
        /// these arrays follow that order.
        /// </summary>
        public static readonly IReadOnlyList<DeviceSettingsCategory> AllDeviceCategories = System.Enum.GetValues(typeof(DeviceSettingsCategory)).Cast<DeviceSettingsCategory>().ToArray();

        public static readonly IReadOnlyList<DeviceSettingsUICategory> AllUICategories = System.Enum.GetValues(typeof(DeviceSettingsUICategory)).Cast<DeviceSettingsUICategory>().ToArray();

        public static readonly IReadOnlyList<DeviceSettingsUISection> AllUISections = System.Enum.GetValues(typeof(DeviceSettingsUISection)).Cast<DeviceSettingsUISection>().ToArray();

        /// <summary>
        /// Sections are matched purely by name prefix. If categories named Scan and ScanBasic both
        /// existed, a section named ScanBasicColor would be listed under both. Enum members sharing
        /// a numeric value would appear twice in AllUICategories and make ToDictionary throw during
        /// type initialization.
        /// </summary>
        private static readonly Dictionary<DeviceSettingsUICategory, DeviceSettingsUISection[]> categorySectionsMap = AllUICategories.ToDictionary(
            c => c,
            c => AllUISections.Where(s => s.ToString().StartsWith(c.ToString())).ToArray()
        );

        /// <summary>
        /// Returns the shared cached array, not a copy. The empty fallback applies only to a value
        /// outside the declared members, such as an integer cast to the enum.
        /// </summary>
        public static IReadOnlyList<DeviceSettingsUISection> GetSections(this DeviceSettingsUICategory category)
        {
            return categorySectionsMap.TryGetValue(category, out var sections)
                ? sections
                : new DeviceSettingsUISection[0];
        }
    }
}
