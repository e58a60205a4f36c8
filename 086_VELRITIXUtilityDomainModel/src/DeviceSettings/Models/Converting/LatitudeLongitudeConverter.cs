/*
 * Converts coordinates between decimal degrees as UI strings and integer millionths of a degree as
 * MSTE strings. Any input that is missing or fails to parse is logged and returns null.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using System;
using System.Globalization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting
{
    public class LatitudeLongitudeConverter : ConverterInfo
    {
        /// <summary>
        /// The logger is lazy, so it is resolved from the IoC container only when the first error
        /// is logged.
        /// </summary>
        readonly Lazy<ILogger<LatitudeLongitudeConverter>> _logger = IoC.Instance().GetLazy<ILogger<LatitudeLongitudeConverter>>();

        public override object UiToMste(object uiValue)
        {
            var value = uiValue?.ToString();
            if (string.IsNullOrWhiteSpace(value))
            {
                _logger.Value.LogError("LatitudeLongitudeConverter uiValue is null or empty");
                return null;
            }

            if (!double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out var degrees))
            {
                _logger.Value.LogError("LatitudeLongitudeConverter cannot parse uiValue {0}", value);
                return null;
            }

            // Scales to millionths and truncates toward zero, so "12.5" gives "12500000" and
            // "-0.25" gives "-250000".
            return ((int)(degrees * 1000000)).ToString();
        }

        public override object MsteToUi(object msteValue, byte spType)
        {
            if (msteValue == null)
            {
                _logger.Value.LogError("LatitudeLongitudeConverter.MsteToUi uiValue is null or empty");
                return null;
            }

            if (!int.TryParse(msteValue.ToString(), out int scaled))
            {
                _logger.Value.LogError("LatitudeLongitudeConverter.MsteToUi cannot parse uiValue {0}", msteValue);
                return null;
            }

            // Divides back to degrees. The double-to-decimal cast keeps at most 15 significant
            // digits before formatting, so 12500000 gives "12.5".
            return ((decimal)(scaled / 1000000.0)).ToString(CultureInfo.InvariantCulture);
        }
    }
}
