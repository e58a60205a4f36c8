/*
 * Converts between lists of enum-like values of type T and the string keys a device uses for them,
 * through the key-to-value map a subclass supplies in GetValueMap. The object overload of
 * SetAccessOverride turns a JSON list of T into a list of device keys. The RequestResult overload
 * and ReadValue go the other way: they turn device strings into T and return the list as JSON.
 * Items that cannot be mapped are logged and skipped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DeviceAdapters;
using VELRITIX.AccessDevice.DeviceController;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Helpers;

namespace ArrayConvertors
{
    internal abstract class ArrayEnumConvertor<T> : ValueReaderBase
    {
        /// <summary>
        /// Map from device string to T; every conversion in this class goes through it, and it is
        /// fetched again for each item.
        /// </summary>
        protected abstract Dictionary<string, T> GetValueMap();

        internal override object SetAccessOverride(object value)
        {
            if(value == null)
            {
                GetLogger().LogError("ArrayEnumConvertor.GetProperty item is null");
                return null;
            }

            // The incoming value is read as JSON text for a list of T.
            List<T> items = JsonHelpers.CreateFromJsonString<List<T>>(value.ToString());
            List<string> deviceValue = new List<string>();
            foreach(T item in items)
            {
                // Reverse lookup: finds the key whose mapped value equals the item. With no match,
                // FirstOrDefault yields a default pair whose Key is null, which the next check
                // rejects. If two keys map to the same T, the first in enumeration order wins.
                string deviceProp = GetValueMap().FirstOrDefault(x => x.Value.Equals(item)).Key;

                if(!string.IsNullOrWhiteSpace(deviceProp))
                {
                    deviceValue.Add(deviceProp);
                }
                else
                {
                    GetLogger().LogError("ArrayEnumConvertor.CreateSetValue Cannot get value for {0}", item);
                }
            }

            // Returns null rather than an empty list when no item could be mapped, including when
            // the JSON list was empty.
            if(deviceValue.Any())
            {
                return deviceValue;
            }

            GetLogger().LogError("ArrayEnumConvertor.GetProperty deviceValue is empty");

            return null;
        }

        /// <summary>
        /// A device value that is not an IList, or is null, gives null. Otherwise every element's
        /// text is passed through GetValue with the map and the results are serialized.
        /// </summary>
        internal override string SetAccessOverride(RequestResult res)
        {
            object value = res.getValue();
            List<T> items = new List<T>();

            if(value != null)
            {
                if(value is System.Collections.IList list)
                {
                    foreach(var item in list)
                    {
                        string readValue = item.ToString();
                        var convertedValue = GetValue<T>(readValue, GetValueMap());
                        items.Add(convertedValue);
                    }

                    return JsonHelpers.Serialize<List<T>>(items);
                }
            }

            return null;
        }

        internal override string ReadValue(XElement element, int restrictionId)
        {
            var items = new List<T>();
            // Descendants matches Item elements at any depth under element, not only its direct
            // children.
            foreach(var item in element.Descendants("Item"))
            {
                var value = item.Attribute("value");

                // An Item without a value attribute is logged and left out, so the output can be
                // shorter than the Item count.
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
