/*
 * Treats a panel function key as a single text value. A set sends the two-element array [value,
 * ""]. A read returns the first entry of an enumerable result. Reading from XML collects the
 * "value" attributes of the Item elements and keeps only the first.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Worker.Base.Service;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors
{
    internal class PanelFunctionKey : ComplexTypeBaseDescriptor
    {
        override internal object CreateSetValue(object value)
        {
            // The second slot is always an empty string; value must not be null, since ToString is
            // called on it.
            return new string[] { value.ToString(),string.Empty}; 
        }

        internal override string DesirializeMste(XElement element, int propertyId)
        {
            List<string> values = new List<string>();
            var items = element.Descendants("Item");
            foreach (var item in items)
            {
                var value = item.Attribute("value");
                if (value == null)
                {
                    _log.LogError("DeserializePanelFunctionKey Cannot get value attribute {0}", new object[] { item });
                    continue;
                }
                values.Add(value.Value);
            }
            // Only the first collected value is returned and later ones are dropped; the list must
            // hold at least one entry for this index to succeed.
            return values[0];
        }

        internal override string GetProperty(VELRITIX.AccessDevice.DeviceController.RequestResult result)
         {
            // A string result is itself IEnumerable, so a result of "ABC" would yield "A".
            var value = result.getValue() as IEnumerable;
            if(value!=null)
            {
                var e=value.GetEnumerator();
                // A non-enumerable result, an empty sequence or a null first entry all fall
                // through to null.
                if (e.MoveNext())
                    if (e.Current != null)
                        return e.Current.ToString();
            }
            return null;
         }
    }
}
