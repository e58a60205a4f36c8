using System;
using VELRITIX.Utility.DomainModel.DeviceSettings.Helpers;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting
{
    /// <summary>
    /// Converter to convert the string value from UI to integer value for MSTE
    /// </summary>
    public class StringToIntConverter : ConverterInfo
    {
        public override object? UiToMste(object? uiValue)
        {
            // Throws on null, empty or non-integer input, because int.Parse does no TryParse-style
            // fallback.
            return int.Parse(uiValue?.ToString());
        }
    }
}
