/*
 * Reads XML Item elements into a JSON string array that keeps one slot per item, and rewrites SSL
 * labels to TLS for two specific property ids; JSON parsing and GetProperty come from
 * ArrayConvertor.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VELRITIX.Worker.DeviceSettings.Services.Converters;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Helpers;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors
{
    internal class ArrayWithEmptyValuesConvertor : ArrayConvertor
    {
        /// <summary>
        /// Deserializes the MSTE.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="propertyId">The element.</param>
        /// <returns>System.String.</returns>
        internal override string DesirializeMste(XElement element, int propertyId)
        {
            var value = new List<string>();
            foreach (var item in element.Descendants("Item"))
            {
                var attr = item.Attribute("value");

                if (attr == null)
                {                    
                    _log.LogError("DeserializeDomainRestrictionGrid Cannot get value attribute {0}", item);
                    // The empty string keeps positions aligned with the items, so the items a,
                    // missing, c give ["a","","c"].
                    value.Add(string.Empty);
                    continue;
                }

                var val = attr.Value;
                if (propertyId == 10332 || propertyId == 10441)
                {
                    // The combined label is checked first so "SSL/TLS" becomes "TLS" rather than
                    // "TLS/TLS"; Replace changes every occurrence in the value, and only one of
                    // the two rewrites runs.
                    if (val.Contains("SSL/TLS"))
                    {
                        val = val.Replace("SSL/TLS", "TLS");
                    }
                    else if (val.Contains("SSL"))
                    {
                        val = val.Replace("SSL", "TLS");
                    }
                }

                value.Add(val);
            }
            return JsonHelpers.Serialize(value.ToArray());

        }
    }
}
