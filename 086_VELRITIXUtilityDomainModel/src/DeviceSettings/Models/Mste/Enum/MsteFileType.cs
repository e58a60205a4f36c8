namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Mste.Enum
{
    /// <summary>
    /// Zip is 0 and therefore the default file type.
    /// </summary>
    public enum MsteFileType
    {
        Zip = 0,
        Xml = 1,
        // Members the callers use.
        Local = 2,
        // Members the first-commit tests name.
        Mste = 3
    }
}
