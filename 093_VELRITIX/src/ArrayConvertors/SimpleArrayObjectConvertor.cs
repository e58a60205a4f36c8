/*
 * Bridges a list of object-like T values between JSON, device request results and XML Item
 * elements. The conversion of one XML item is left to the abstract SetAccessOverride(XmlDocument).
 * Subclasses can adjust values through the two virtual SetAccessOverride hooks, for the whole list
 * and for each item. Both hooks do nothing by default.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using DeviceAdapters;
using VELRITIX.AccessDevice.DeviceController;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Communication.Helpers;

namespace ArrayConvertors
{
    internal abstract class SimpleArrayObjectConvertor<T> : ValueReaderBase
    {
        /// <summary>
        /// Builds one T from an XmlDocument holding a single Item element; ReadValue calls it once
        /// per Item.
        /// </summary>
        protected abstract T SetAccessOverride(XmlDocument document);

        internal override object SetAccessOverride(object value)
        {
            if(value == null)
            {
                GetLogger().LogError("SimpleArrayObjectConvertor.CreateSetValue value is null");
                return null;
            }

            // Parses the value's text as a JSON list of T. The list-level hook runs before the
            // list is returned, so changes a subclass makes there are kept.
            List<T> items = JsonHelpers.CreateFromJsonString<List<T>>(value.ToString());
            SetAccessOverride(items);

            return items;
        }

        internal virtual void SetAccessOverride(List<T> items)
        {
        }

        internal override string ReadValue(XElement element, int restrictionId)
        {
            var items = new List<T>();
            foreach(var item in element.Descendants("Item"))
            {
                
                // Each Item element is loaded into its own XmlDocument, whose root is that Item,
                // before it is handed to the converter.
                var value = new XmlDocument();
                value.Load(item.CreateReader());
                var convertedValue = SetAccessOverride(value);
                items.Add(convertedValue);
            }

            // Serialized with Newtonsoft JSON, unlike the other paths, which use JsonHelpers.
            return JsonConvert.SerializeObject(items);
        }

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
                        // Every element must already be a T. A null or differently typed element
                        // aborts the whole conversion with null, not a partial list.
                        if(item is T enumItem)
                        {
                            // The per-item hook runs before the item is added, so its changes
                            // appear in the serialized output.
                            SetAccessOverride(enumItem);
                            items.Add(enumItem);
                        }
                        else
                        {
                            GetLogger().LogError("SimpleArrayObjectConvertor.GetProperty item is null");
                            return null;
                        }
                        
                    }

                    return JsonHelpers.Serialize<List<T>>(items);
                }
            }

            return null;
        }

        internal virtual void SetAccessOverride(T item)
        {
        }
    }
}
