/*
 * Provides shared model binding helpers for device settings. The JSON helper reads the raw request
 * body and deserializes it into the requested type. It reports through its return value whether a
 * result was set, so a subclass can fall back to form data. The form helpers walk the value
 * provider's keys by prefix and recurse into nested prefixes, building a DeviceSettingsValues tree
 * indexed by each key's integer segment. Both form helpers return null when nothing was found.
 */
using System;
using System.IO;
using System.Linq;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Binders
{
    public class DeviceSettingsModelBinder
    {
        /// <summary>
        /// The logger is only read through the Lazy when an error is actually logged.
        /// </summary>
        private readonly Lazy<ILogger<DeviceSettingsModelBinder>> _lazyLogger =
            IoC.Instance().GetLazy<ILogger<DeviceSettingsModelBinder>>();

        private ILogger<DeviceSettingsModelBinder> Logger => _lazyLogger.Value;

        protected bool GetDeviceSettingsValuesFromBody<T>(ModelBindingContext bindingContext)
        {
            // Reads the whole body into one string. A blank or whitespace-only body skips JSON
            // entirely and returns false without setting any result.
            var postedData = new StreamReader(bindingContext.HttpContext.Request.Body).ReadToEnd();

            if (!string.IsNullOrWhiteSpace(postedData))
            {
                try
                {
                    // A body of "null" deserializes to null. That still counts as success: the
                    // result becomes Success(null) and the method returns true.
                    var deviceSettingsValues = JsonConvert.DeserializeObject<T>(postedData);
                    bindingContext.Result = ModelBindingResult.Success(deviceSettingsValues);
                    return true;
                }
                catch (Exception ex)
                {
                    // A parse error marks the binding as failed and logs the raw body. It then
                    // returns false, so the caller can still try form data.
                    bindingContext.Result = ModelBindingResult.Failed();

                    Logger.LogError("GetDeviceSettingsValuesFromBody(): Can not deserialize DeviceSettingsValues - " + postedData + ". Message - " + ex.Message);
                }
            }

            return false;
        }

        /// <summary>
        /// Returns null unless the provider is a CompositeValueProvider and at least one value was
        /// found under keyPrefix.
        /// </summary>
        protected DeviceSettingsValues GetDeviceSettingsValuesFromForm(IValueProvider provider, string keyPrefix)
        {
            var compositeValueProvider = provider as CompositeValueProvider;
            if (compositeValueProvider == null)
                return null;

            var deviceSettingsValues = GetDeviceSettingsValuesFromForm(compositeValueProvider, keyPrefix);

            if (deviceSettingsValues == null || !deviceSettingsValues.Any())
                return null;

            return deviceSettingsValues;
        }

        private DeviceSettingsValues GetDeviceSettingsValuesFromForm(
            CompositeValueProvider compositeValueProvider, string keyPrefix)
        {
            var deviceSettingsValues = new DeviceSettingsValues();

            // Each entry maps a child segment to its full key. For example, prefix "m" with m[0]=a
            // and m[1][0]=b yields "0"→"m[0]" and "1"→"m[1]".
            foreach (var key in compositeValueProvider.GetKeysFromPrefix(keyPrefix))
            {
                // A segment that is not an integer, such as "name", makes Convert.ToInt32 throw a
                // FormatException.
                var keyAsIndex = Convert.ToInt32(key.Key);

                var value = compositeValueProvider.GetValue(key.Value).FirstValue;
                if (value != null)
                {
                    // Traced example: m[0] has the value "a", so "a" is stored at index 0.
                    deviceSettingsValues.Add(value, keyAsIndex);
                }
                else
                {
                    var innerKeys = compositeValueProvider.GetKeysFromPrefix(key.Value);
                    if (innerKeys != null && innerKeys.Keys.Count > 0)
                    {
                        // Traced example: m[1] has no value of its own but has the child m[1][0].
                        // It is bound recursively, and the nested values are stored at index 1.
                        var innerDeviceSettingsValues = GetDeviceSettingsValuesFromForm(compositeValueProvider, key.Value);
                        deviceSettingsValues.Add(keyAsIndex, innerDeviceSettingsValues);
                    }
                    else
                    {
                        // A key with neither a value nor children still takes its index, holding
                        // null.
                        deviceSettingsValues.Add(null, keyAsIndex);
                    }
                }
            }

            if (!deviceSettingsValues.Any())
                return null;

            return deviceSettingsValues;
        }
    }
}
