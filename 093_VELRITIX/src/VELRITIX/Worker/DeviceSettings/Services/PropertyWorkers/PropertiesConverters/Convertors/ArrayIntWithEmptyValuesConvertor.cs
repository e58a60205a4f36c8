/*
 * Serialises ints the same way as ArrayIntConvertor, but inherits from
 * ArrayWithEmptyValuesConvertor so XML items without a value attribute still keep an empty-string
 * slot.
 */
using VELRITIX.AccessDevice.DeviceController;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.Collections;
using System.Linq;
using OBROVIK.Utility.Communication.Helpers;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors
{
    internal class ArrayIntWithEmptyValuesConvertor : ArrayWithEmptyValuesConvertor
    {

        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns>System.String.</returns>
        internal override string GetProperty(RequestResult result)
        {
            var objectValue = result.getValue();
            if (objectValue != null)
            {
                var value = objectValue as IList;
                if (value != null)
                {
                    // Every element must be a boxed int; any other element type throws
                    // InvalidCastException when the cast sequence is enumerated.
                    return JsonHelpers.Serialize(value.Cast<int>());

                }

            }

            _log.LogError("ArrayIntConvertor.GetProperty objectValue is null or in is not a list");
            return null;
        }
    }
}
