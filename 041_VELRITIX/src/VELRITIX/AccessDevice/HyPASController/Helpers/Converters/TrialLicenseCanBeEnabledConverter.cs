/*
 * Converts between a bool and the SOAP TRIAL_LICENSE_ENABLED_TYPE using one two-entry table, with
 * true paired to NOT_ENABLER and false to ENABLED.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;

namespace VELRITIX.AccessDevice.HyPASController.Helpers.Converters;

internal sealed class TrialLicenseCanBeEnabledConverter
{
    private static readonly Dictionary<bool, TRIAL_LICENSE_ENABLED_TYPE> Map = new()
    {
        {true, TRIAL_LICENSE_ENABLED_TYPE.NOT_ENABLER},
        {false, TRIAL_LICENSE_ENABLED_TYPE.ENABLED}
    };

    public TRIAL_LICENSE_ENABLED_TYPE Convert(bool enabled)
    {
        TRIAL_LICENSE_ENABLED_TYPE result;
        // Both bool values are keys, so this lookup always succeeds.
        if (Map.ContainsKey(enabled)) result = Map[enabled];
        else throw new ArgumentException("enabled");
        return result;
    }

    public bool Convert(TRIAL_LICENSE_ENABLED_TYPE enabled)
    {
        var result = false;
        // An unmatched SOAP value returns false, the same as ENABLED.
        if (Map.ContainsValue(enabled))
            foreach (var entry in Map)
                if (entry.Value == enabled)
                {
                    result = entry.Key;
                    break;
                }

        return result;
    }
}
