using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Media type keywords as devices list them (PLAIN, TRANSPARENCY, CUSTOM1, ...) to the media
    /// type names shown, the same table the local device components use for the tray media type.
    /// </summary>
    public static class MediaTypeNameConverter
    {
        private static readonly Dictionary<string, string> names = new Dictionary<string, string>
        {
            { "PLAIN", "Plain" },
            { "TRANSPARENCY", "Transparency" },
            { "PREPRINTED", "Preprinted" },
            { "LABELS", "Labels" },
            { "BOND", "Bond" },
            { "RECYCLED", "Recycled" },
            { "VELLUM", "Vellum" },
            { "ROUGH", "Rough" },
            { "LETTERHEAD", "Letterhead" },
            { "COLOR", "Color" },
            { "PREPUNCHED", "Prepunched" },
            { "ENVELOPE", "Envelope" },
            { "CARDSTOCK", "Cardstock" },
            { "COATED", "Coated" },
            { "2NDSIDE", "2ndside" },
            { "THICK", "Thick" },
            { "FINE", "High Quality" },
            { "CUSTOM1", "Custom1" },
            { "CUSTOM2", "Custom2" },
            { "CUSTOM3", "Custom3" },
            { "CUSTOM4", "Custom4" },
            { "CUSTOM5", "Custom5" },
            { "CUSTOM6", "Custom6" },
            { "CUSTOM7", "Custom7" },
            { "CUSTOM8", "Custom8" },
        };

        /// <summary>The name of the keyword (any letter case); other text is returned unchanged.</summary>
        public static string Convert(string mediaType)
        {
            if (mediaType == null)
            {
                return null;
            }
            string name;
            return names.TryGetValue(mediaType.Trim().ToUpperInvariant(), out name) ? name : mediaType;
        }
    }
}
