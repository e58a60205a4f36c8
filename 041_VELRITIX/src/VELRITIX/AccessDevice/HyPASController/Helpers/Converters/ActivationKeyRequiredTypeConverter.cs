/*
 * Translates between a bool and the SOAP ACTIVATION_KEY_REQUIRED_TYPE through one shared table,
 * with true meaning ACTIVATION_KEY_REQUIRED.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;

namespace VELRITIX.AccessDevice.HyPASController.Helpers.Converters;

internal sealed class ActivationKeyRequiredTypeConverter
{
    private static readonly Dictionary<bool, ACTIVATION_KEY_REQUIRED_TYPE> Map = new()
    {
        {true, ACTIVATION_KEY_REQUIRED_TYPE.ACTIVATION_KEY_REQUIRED},
        {false, ACTIVATION_KEY_REQUIRED_TYPE.ACTIVATION_KEY_NOT_REQUIRED}
    };

    public ACTIVATION_KEY_REQUIRED_TYPE Convert(bool required)
    {
        ACTIVATION_KEY_REQUIRED_TYPE result;
        // Map holds both true and false, so every bool finds an entry.
        if (Map.ContainsKey(required)) result = Map[required];
        else throw new ArgumentException("required");
        return result;
    }

    public bool Convert(ACTIVATION_KEY_REQUIRED_TYPE required)
    {
        var result = false;
        // The reverse lookup scans the table values linearly, and a SOAP value absent from Map
        // yields false.
        if (Map.ContainsValue(required))
            foreach (var entry in Map)
                if (entry.Value == required)
                {
                    result = entry.Key;
                    break;
                }

        return result;
    }
}
