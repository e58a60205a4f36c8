/*
 * Holds the size profile setting keys as string constants (size list, X and Y dimension, unit and
 * profile id), with a "Supported" companion key for each dimension and for the unit.
 */
namespace DeviceMediaCatalog
{
    internal class SizeProfileSettingNames
    {
        internal const string SizeList = "Size_list";
        internal const string DimensionX = "Dimension_x";
        internal const string DimensionXSupported = "Dimension_xSupported";
        internal const string DimensionY = "Dimension_y";
        internal const string DimensionYSupported = "Dimension_ySupported";
        internal const string DimensionUnit = "Dimension_unit";
        internal const string DimensionUnitSupported = "Dimension_unitSupported";
        internal const string SizeProfileId = "Size_profile_id";
    }
}
