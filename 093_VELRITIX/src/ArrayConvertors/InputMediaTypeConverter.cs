/*
 * Converts input media type settings between XML, JSON and request results. ReadValue emits a JSON
 * array of strings. When AccessOverride is true and any Item carries a key attribute, it emits an
 * array of single-entry key/value dictionaries instead. SetAccessOverride(object) parses such JSON
 * back in the same shape, and SetAccessOverride(RequestResult) serializes a list result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using DeviceAdapters;
using VELRITIX.AccessDevice.DeviceController;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Communication.Helpers;

namespace ArrayConvertors;

class InputMediaTypeConverter : ValueReaderBase
{
    internal override object SetAccessOverride(object value)
    {

        if (value == null)
        {
            GetLogger().LogError("InputMediaType.CreateSetValue value is null");
            return null!; 
        }

        object guestValue = null!;
        // With AccessOverride on, the dictionary shape is tried first. If that parse yields null,
        // the string-list parse below is used, so either JSON shape can come back.
        if (AccessOverride.HasValue && AccessOverride.Value)
        {
            //Array contains dicttionaries
            guestValue = JsonHelpers.CreateFromJsonString<IEnumerable<Dictionary<string, string>>>(value.ToString()!)!;

        }
        if (guestValue == null)
        {
            guestValue = JsonHelpers.CreateFromJsonString<IEnumerable<string>>(value.ToString()!)!;
        }

        if (guestValue != null)
        {
            return guestValue;
        }
        else
        {
            GetLogger().LogError("InputMediaType.CreateSetValue res is null");
            return null!;
        }
    }

    internal override string SetAccessOverride(RequestResult res)
    {
        object? val = res.getValue();
        if (val != null)
        {
            IList? list = val as IList;
            if (list != null)
            {
                // Any IList is accepted, so string lists and dictionary lists both come out as a
                // JSON array.
                return JsonConvert.SerializeObject(list);
            }
        }

        GetLogger().LogError("InputMediaType.GetProperty objectValue is null or in is not a list");
        return null!;
    }

    internal override string ReadValue(XElement parentNode, int propKey)
    {
        object? resultData = null;
        bool isRanges = false;
        // A single Item with a key attribute is enough to switch the whole node into dictionary
        // mode.
        foreach (var el in parentNode.Descendants("Item"))
        {
            if (el.Attribute("key") != null)
            {
                isRanges = true;
                break;
            }
        }
        if ((AccessOverride.HasValue && AccessOverride.Value) && isRanges)
        {
            resultData = new List<Dictionary<string, string>>();
            foreach (var el in parentNode.Descendants("Item"))
            {
                var key = el.Attribute("key");
                if (key == null)
                {
                    // In dictionary mode, Items without a key are dropped silently, while a
                    // missing value is logged. For example, <Item key="A4" value="1"/> becomes
                    // [{"A4":"1"}].
                    continue;
                }

                var value = el.Attribute("value");
                if (value == null)
                {
                    GetLogger().LogError("InputMediaType.DesirializeMste Cannot get value attribute {0}", el);
                    continue;
                }
                Dictionary<string, string> res = new Dictionary<string, string>();
                res.Add(key.Value, value.Value); 
                ((List<Dictionary<string, string>>)resultData).Add(res);
            }
            return JsonHelpers.Serialize(((List<Dictionary<string, string>>)resultData).ToArray());
        }
        else
        {
            // Plain mode ignores key attributes and keeps only values, skipping any Item that
            // lacks one.
            resultData = new List<string>();
            foreach (var el in parentNode.Descendants("Item"))
            {
                var value = el.Attribute("value");
                if (value == null)
                {
                    GetLogger().LogError("InputMediaType.DesirializeMste Cannot get value attribute {0}", el);
                    continue;
                }
                ((List<string>)resultData).Add(value.Value);
            }
            return JsonHelpers.Serialize(((List<string>)resultData).ToArray());
        }

        
    }
}
