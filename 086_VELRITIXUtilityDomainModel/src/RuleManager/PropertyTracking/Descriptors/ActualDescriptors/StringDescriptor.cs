/*
 * Groups the firmware, identity and fax-line properties compared as text; comparison ignores
 * letter case through CaseInsensitiveComparer, and values pass through GenericConverter with no
 * change beyond Convert.ChangeType.
 */
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Abstract;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Comparators;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.ActualDescriptors
{
    /// <summary>
    /// Describes the tracked properties whose values are compared as text.
    /// </summary>
    public class StringDescriptor : TrackedPropertyDescriptor
    {
        /// <summary>
        /// The firmware versions and the identity values (serial and model numbers, ROM versions, address): values compared as text.
        /// </summary>
        public override IEnumerable<TrackedProperty> TrackedProperties => new[]
            {
                TrackedProperty.FirmwareSystemFirmware,
                TrackedProperty.FirmwareScannerFirmware,
                TrackedProperty.FirmwareFaxFirmwarePort1,
                TrackedProperty.FirmwareFaxFirmwarePort2,
                TrackedProperty.FirmwarePanelFirmware,
                TrackedProperty.FirmwareNicFirmware,
                TrackedProperty.FirmwareHyPasFirmware,
                TrackedProperty.FirmwareBrowserFirmware,
                TrackedProperty.FirmwareEngineFirmware,
                TrackedProperty.FirmwareEnhancementPackageFirmware,
                TrackedProperty.BrowserInformation,
                TrackedProperty.ModelNumber,
                TrackedProperty.EngineRomVersion,
                TrackedProperty.SerialNumber,
                TrackedProperty.SystemRomVersion,
                TrackedProperty.Address,
                TrackedProperty.SendingAbility,
                TrackedProperty.FaxLineNumber,
                TrackedProperty.NicSerialNumber
            };

        /// <summary>
        /// CaseInsensitiveComparer uses the current culture: "ABC" and "abc" compare as 0, a null
        /// sorts before any value, and if either side is not a string it falls back to the default
        /// Comparer, which needs IComparable values.
        /// </summary>
        protected override IComparer GetComparer()
        {
            return new CaseInsensitiveComparer();
        }

        /// <summary>
        /// GenericConverter converts through Convert.ChangeType, so ConvertToString on a null value
        /// gives null rather than an empty string.
        /// </summary>
        protected override IPropertyValueConverter GetValueConverter()
        {
            return new GenericConverter();
        }
    }
}
