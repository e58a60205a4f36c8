using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;

namespace DeviceAdapters
{
    /// <summary>
    /// Source of settings for a grid.
    /// </summary>
    internal interface ISettingsSource
    {
        /// <summary>
        /// Gets the grid id.
        /// </summary>
        DeviceSettingsGridId GetGridId();

        /// <summary>
        /// Gets the property ids.
        /// </summary>
        IEnumerable<int> GetPropertyIds();

        /// <summary>
        /// Creates the settings map for the given setting value.
        /// </summary>
        /// <param name="keyValuePair">The setting value.</param>
        Dictionary<int, object> CreateSettingsMap(KeyValuePair<int, object> keyValuePair);
    }
}
