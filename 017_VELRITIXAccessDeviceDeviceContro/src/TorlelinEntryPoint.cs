namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Entry points (web service items) a property reads, as in KmwsProperty.TorlelinPropertyId.
    /// </summary>
    public static class TorlelinEntryPoint
    {
        /// <summary>
        /// Entry point ids.
        /// </summary>
        public static class ID
        {
            // No caller fixes the ids below (range 0x7A00-0x7A7F).
            public const int CASSETTE_MEDIA_INFORMATION = 0x7A09;
            public const int CASSETTE_MEDIA_INFORMATION_WIDTH = 0x7A0A;
            public const int CASSETTE_MEDIA_INFORMATION_HEIGHT = 0x7A0B;
            public const int MEDIA_CUSTOM_SIZE_CAPABILITIES_WIDTH_MIN_VALUE = 0x7A0C;
            public const int MEDIA_CUSTOM_SIZE_CAPABILITIES_WIDTH_MAX_VALUE = 0x7A0D;
            public const int MEDIA_CUSTOM_SIZE_CAPABILITIES_HEIGHT_MIN_VALUE = 0x7A0E;
            public const int MEDIA_CUSTOM_SIZE_CAPABILITIES_HEIGHT_MAX_VALUE = 0x7A0F;
        }
    }
}
