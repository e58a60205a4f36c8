namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters
{
    /// <summary>
    /// Element and attribute names of the MSTE value XML (as the other converters read it).
    /// </summary>
    internal static class Constants
    {
        public const string ItemTag = "Item";
        public const string KeyAttributeTag = "key";
        public const string ValueAttributeTag = "value";
    }
}
