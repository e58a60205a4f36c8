using VELRITIX.Utility.DomainModel.AutomaticConfiguration;

namespace VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;

/// <summary>
/// Builder interface for new XML multiset from provided template.
/// </summary>
public interface IAutomaticConfigurationFileBuilder
{
    /// <summary>
    /// Adds new service file proxy.
    /// </summary>
    /// <param name="model"></param>
    void AddProxy(AutomaticConfigurationTemplate model);

    /// <summary>
    /// Builds XML multiset from given services.
    /// </summary>
    /// <returns></returns>
    MemoryStream Build(string[] deviceIds, string replicateDeviceId, int? taskId);
}
