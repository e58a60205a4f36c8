/*
 * Unit for a setting's value; NONE is an alias of None, both 0.
 */
namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constants
{
    public enum DeviceSettingsUnitType
    {
        None = 0,
        Seconds = 1,
        Minutes = 2,
        // Members the callers use.
        NONE = None
    }
}
