/*
 * Parses the UI value into an untyped ArrayList instead of a string sequence and never returns
 * null for non-null input; GetProperty and XML reading come from ArrayConvertor.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections;
using OBROVIK.Utility.Communication.Helpers;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors
{
    internal class ArrayListConvertor : ArrayConvertor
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
                _log.LogError("ArrayListConvertor.CreateSetValue value is null");
                return null;
            }

            var arrayList = JsonHelpers.CreateFromJsonString<ArrayList>(value.ToString());

            if (arrayList == null)
            {
                // The original value object, not its string form, becomes the only element, so a
                // lone value still reaches the device as a one-item list.
                arrayList = [value]; // if only one item selected in array
            }
            
            return arrayList;
            
        }
    }
}
