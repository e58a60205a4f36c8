/*
 * Converts array-valued device properties between three forms: a JSON string from the settings UI,
 * the list object a device request returns, and XML Item elements. CreateSetValue parses the UI
 * string into a sequence of strings for the device. GetProperty turns the device list back into
 * JSON. DesirializeMste flattens the XML into a JSON string array. Each method logs through the
 * inherited _log and returns null rather than throwing when its input is null or has the wrong
 * shape, and the subclasses in this folder override only the steps they change.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Helpers;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors
{
    internal class ArrayConvertor : ComplexTypeBaseDescriptor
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

            // The value is parsed from its ToString form, so any object type is accepted; a null
            // parse result is logged and turned into null.
            var res = JsonHelpers.CreateFromJsonString<IEnumerable<string>>(value.ToString());
            if (res != null)
            {
                return res;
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
                // Only IList values are serialised; a scalar or any other non-list object falls
                // through to the error log and a null result.
                var value = objectValue as IList;
                if (value != null)
                {
                  
                    return JsonConvert.SerializeObject(value);
                    
                }

            }

            _log.LogError("ArrayConvertor.GetProperty objectValue is null or in is not a list");
            return null;
        }

        /// <summary>
        /// Deserializes the MSTE.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="propertyId">The element.</param>
        /// <returns>System.String.</returns>
        internal override string DesirializeMste(XElement element, int propertyId)
        {
            var value = new List<string>();
            // Descendants matches Item elements at any depth, so nested items are flattened in
            // document order. Items without a value attribute are dropped, so three Items where
            // one lacks the attribute give a two-element array.
            foreach (var item in element.Descendants("Item"))
            {
                var attr = item.Attribute("value");

                if (attr == null)                
                {                  
                    _log.LogError("DeserializeDomainRestrictionGrid Cannot get value attribute {0}", item);                  

                    continue;
                }
                value.Add(attr.Value);
            }
            return JsonHelpers.Serialize(value.ToArray());

        }
    }
}
