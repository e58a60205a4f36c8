using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values
{
    /// <summary>
    /// Screen descriptions (constraints) of the settings of one UI section, keyed by setting id.
    /// </summary>
    public class DeviceSettingsSectionValues : Dictionary<int, IUISettingEntity>
    {
    }
}
