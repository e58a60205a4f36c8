/*
 * Converts input media type lists, which take one of two shapes: a plain list of strings, or, when
 * _isPropertyBRAVALIA holds true, a list of single-entry key-to-value dictionaries. CreateSetValue
 * parses JSON into the keyed shape first and falls back to strings. GetProperty serializes any
 * list the device returns. DesirializeMste picks the keyed shape only when the flag is true and
 * the XML items carry key attributes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Helpers;
using Newtonsoft.Json;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors;

internal class InputMediaType: ComplexTypeBaseDescriptor
{
    internal override object CreateSetValue(object value)
    {
        if (value == null)
        {
            _log.LogError("InputMediaType.CreateSetValue value is null");
            return null;
        }

        object res = null;
        // The keyed parse is tried only when the flag is true. If it yields null, or the flag is
        // false or unset, the same text is parsed as a string list.
        if (_isPropertyBRAVALIA.HasValue == true && _isPropertyBRAVALIA.Value == true)
        {
            res = JsonHelpers.CreateFromJsonString<IEnumerable<Dictionary<string, string>>>(value.ToString());
        }

        if (res == null) 
        { 
            res = JsonHelpers.CreateFromJsonString<IEnumerable<string>>(value.ToString());
        }

        // Null is returned only when every parse that was tried yielded null.
        if (res != null) return res;

        _log.LogError("InputMediaType.CreateSetValue res is null");
        return null;
    }

    internal override string GetProperty(RequestResult result)
    {
        var value = result.getValue();
        if (value != null)
        {
            // Any IList is serialized as is with Json.NET; a null or non-list value is logged and
            // gives null.
            var list = value as IList;
            if (list != null)
            {
                return JsonConvert.SerializeObject(list);
            }
        }

        _log.LogError("InputMediaType.GetProperty objectValue is null or in is not a list");
        return null;
    }

    internal override string DesirializeMste(XElement element, int propertyId)
    {
        List<string> deviceValues = null;
        bool hasKeyValues = false;
        // This first pass only detects whether any item has a key attribute. One keyed item is
        // enough to switch the whole element to the keyed form.
        foreach (var item in element.Descendants(Constants.ItemTag))
        {
            if (item.Attribute(Constants.KeyAttributeTag) != null)
            {
                hasKeyValues = true;
            }
        }

        if (_isPropertyBRAVALIA.HasValue == true && _isPropertyBRAVALIA.Value == true && hasKeyValues == true)
        {
            var deviceKeyValues = new List<Dictionary<string, string>>();
            // In the keyed form, items without a key are skipped silently, and keyed items without
            // a value are logged and skipped. Example: an item with key a and value b becomes
            // [{"a":"b"}].
            foreach (var item in element.Descendants(Constants.ItemTag))
            {
                var keyAttribute = item.Attribute(Constants.KeyAttributeTag);
                if (keyAttribute != null)
                {
                    var valueAttribute = item.Attribute(Constants.ValueAttributeTag);
                    if (valueAttribute == null)
                    {
                        _log.LogError("InputMediaType.DesirializeMste Cannot get value attribute {0}", item);
                    }
                    else
                    {
                        var valueData = new Dictionary<string, string>();
                        valueData.Add(keyAttribute.Value, valueAttribute.Value);
                        deviceKeyValues.Add(valueData);
                    }
                }
            }

            return JsonHelpers.Serialize(deviceKeyValues.ToArray());
        }

        // In the plain form, key attributes are ignored, and items without a value are logged and
        // left out.
        deviceValues = new List<string>();
        foreach (var item in element.Descendants(Constants.ItemTag))
        {
            var valueAttribute = item.Attribute(Constants.ValueAttributeTag);
            if (valueAttribute == null)
            {
                _log.LogError("InputMediaType.DesirializeMste Cannot get value attribute {0}", item);
                continue;
            }

            deviceValues.Add(valueAttribute.Value);
        }

        return JsonHelpers.Serialize(deviceValues.ToArray());
    }
}
