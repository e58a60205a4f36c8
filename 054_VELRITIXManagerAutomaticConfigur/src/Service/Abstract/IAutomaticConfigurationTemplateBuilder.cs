using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;

namespace VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;

/// <summary>
/// Builder for automatic configuration models.
/// </summary>
/// <remarks>
/// Used for retrieving.
/// </remarks>
public interface IAutomaticConfigurationTemplateBuilder
{
    /// <summary>
    /// Adds new service file proxy.
    /// </summary>
    /// <param name="type"></param>
    /// <param name="file"></param>
    void AddProxy(MultiSetFeatures type, MemoryStream file);

    /// <summary>
    /// Builds XML multiset from given services.
    /// </summary>
    /// <returns></returns>
    AutomaticConfigurationTemplate Build(string[] deviceIds);
}
