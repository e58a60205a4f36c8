/*
 * Maps a scan custom paper property as one integer. A set parses the value into a one-element int
 * array. A read returns the first vector entry. Reading from XML turns the "value" attributes of
 * the Item elements into a JSON array.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Worker.Base.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors
{
    internal class ScanOriginalCustomPaper : ComplexTypeBaseDescriptor
    {
        override internal object CreateSetValue(object value)
        {
           
            // The text must parse as an integer: "210" gives [210], while non-numeric text makes
            // int.Parse throw.
            return new int[1] { int.Parse(value.ToString()) };
        }

        internal override string DesirializeMste(XElement element, int propertyId)
        {
            List<string> values = new List<string>();
            var items = element.Descendants("Item");
            foreach (var item in items)
            {
                // Items without a "value" attribute are logged and skipped, so they leave no gap
                // in the array.
                var value = item.Attribute("value");
                if (value == null)
                {
                    _log.LogError("DeserializeScanOriginalCustomPaper Cannot get value attribute {0}", new object[] { item });
                    continue;
                }
                values.Add(value.Value);
            }
            return JsonHelpers.Serialize(values.ToArray());
        }

        internal override string GetProperty(VELRITIX.AccessDevice.DeviceController.RequestResult result)
        {
            // A null or empty vector yields null; otherwise only entry 0 is returned.
            if (result.VectorValue != null && result.VectorValue.Count >= 1)
                return result.VectorValue[0].ToString();
            return null;
        }
    }
}
