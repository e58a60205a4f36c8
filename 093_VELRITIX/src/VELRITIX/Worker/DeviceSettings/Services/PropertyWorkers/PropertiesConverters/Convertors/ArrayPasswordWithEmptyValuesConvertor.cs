/*
 * Carries password arrays between the UI and the device through EncryptionDesHelper. Strings from
 * the UI are passed to Unprotect before being returned for the device. Strings read from the
 * device are passed to Protect before being serialised to JSON for the UI. XML reading with
 * empty-string placeholders is inherited from ArrayWithEmptyValuesConvertor.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Helpers;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors
{
    internal class ArrayPasswordWithEmptyValuesConvertor : ArrayWithEmptyValuesConvertor
    {
        
        /// <summary>
        /// Creates the set value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Object.</returns>
        internal override object? CreateSetValue(object value)
        {
            if (value == null)
            {
                _log.LogError("ArrayConvertor.CreateSetValue value is null");
                return null;
            }

            var res = JsonHelpers.CreateFromJsonString<IEnumerable<string>>(value.ToString());
            if (res != null)
            {
                // A new helper is built on each call, with false here and true in GetProperty. The
                // output keeps the input's order and count, with one Unprotect result per item.
                var desEncryptor = new EncryptionDesHelper(false);
                var values = new List<string>();
                foreach (var item in res)
                {
                    values.Add(desEncryptor.Unprotect(item));
                }
                return values;
            }

            _log.LogError("ArrayConvertor.CreateSetValue res is null");
            return null;
        }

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
                    var desEncryptor = new EncryptionDesHelper(true);
                    var values = new List<string>();
                    // The foreach casts each element to string, so a non-string element throws
                    // InvalidCastException rather than taking the null path.
                    foreach (string item in value)
                    {
                        values.Add(desEncryptor.Protect(item, true));
                    }
                    return JsonConvert.SerializeObject(values);

                }

            }

            _log.LogError("ArrayConvertor.GetProperty objectValue is null or in is not a list");
            return null;
        }
    }
}
