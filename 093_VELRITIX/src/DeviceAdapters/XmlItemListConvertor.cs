/*
 * Reads a device's XML Item list into a JSON array of T. It does this by taking each Item's value
 * attribute and mapping it through GetValueMap, the same steps as the base ReadValue.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ArrayConvertors;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Helpers;

namespace DeviceAdapters
{
    internal abstract class XmlItemListConvertor<T> : ArrayEnumConvertor<T>
    {
        internal override string ReadValue(XElement element, int restrictionId)
        {
            var items = new List<T>();
            foreach(var item in element.Descendants("Item"))
            {
                var value = item.Attribute("value");

                // Items missing the value attribute are logged and skipped, so only mapped values
                // reach the array.
                if(value == null)
                {
                    GetLogger().LogError("DeserializeDomainRestrictionGrid Cannot get value attribute {0}", item);
                }
                else
                {
                    var convertedValue = GetValue<T>(value.Value, GetValueMap());
                    items.Add(convertedValue);
                }
            }

            return JsonHelpers.Serialize<T[]>(items.ToArray());
        }
    }
}
