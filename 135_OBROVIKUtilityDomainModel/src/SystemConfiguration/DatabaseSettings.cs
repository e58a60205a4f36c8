namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    /// <summary>
    /// DatabaseSettings.
    /// </summary>
    public class DatabaseSettings
    {
    }
}
