namespace VELRITIX.Worker.DeviceSettings
{
    /// <summary>
    /// Columns of the media type/weight/duplex grid.
    /// </summary>
    public static class MediaAttributeIds
    {
        // No caller fixes the ids below (0x7AB4 on).
        public const int MediaType = 0x7AB4;
        public const int SpecialFeed = 0x7AB5;
        public const int MediaSlot = 0x7AB6;
    }
}
