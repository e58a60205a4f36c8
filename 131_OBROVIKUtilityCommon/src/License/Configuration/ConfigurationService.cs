namespace OBROVIK.Utility.Common.License.Configuration
{
    /// <summary>
    /// See <see cref="IConfigurationService"/>.
    /// </summary>
    public class ConfigurationService : IConfigurationService
    {
    }
}
