/*
 * Base type whose PropertiesToExtract is null unless a subclass overrides it with a set of integer
 * property keys.
 */
namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;

public class DevicePropertiesToExtract
{
    public virtual HashSet<int> PropertiesToExtract => null;
}
