namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Media type names of the tray media matrix (the names MediaTypeNameConverter gives).
    /// </summary>
    public static class MediaTypeMapper
    {
        public static string ToTypeName(string mediaType)
        {
            return MediaTypeNameConverter.Convert(mediaType);
        }
    }
}
