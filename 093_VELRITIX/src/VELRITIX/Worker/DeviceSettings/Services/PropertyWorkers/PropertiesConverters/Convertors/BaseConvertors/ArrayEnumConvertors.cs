/*
 * Converts array-valued enum settings between three forms: device values, stored JSON and MSTE
 * XML. Each subclass supplies its string-to-enum table through Map. On reads, GetProperty (from a
 * device result) and DesirializeMste (from XML items) turn each device string into T through
 * GetValue and serialize the list to JSON. On writes, CreateSetValue parses a JSON list of T and
 * maps each value back to its device string. ArrayEnumWithEmptyValuesConvertor overrides only the
 * XML reading path.
 */
using System.Linq;
using System.Xml.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Helpers;
using System;
using System.Collections.Generic;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.BaseConvertors;

internal abstract class ArrayEnumWithEmptyValuesConvertor<T>: ArrayEnumConvertor<T>
{
    /// <summary>
    /// Each item with a value attribute adds one entry, in document order. Items without one are
    /// logged and left out, so the JSON array can be shorter than the item count.
    /// </summary>
    internal override string DesirializeMste(XElement element, int propertyId)
    {
        var finalValue = new List<T>();
        foreach (var item in element.Descendants(Constants.ItemTag))
        {
            var valueAttribute = item.Attribute(Constants.ValueAttributeTag);
            if (valueAttribute == null)
            {
                _log.LogError("DeserializeDomainRestrictionGrid Cannot get value attribute {0}", item);
                continue;
            }

            var value = GetValue(valueAttribute.Value, Map);
            finalValue.Add(value);
        }

        return JsonHelpers.Serialize(finalValue.ToArray());
    }
}

internal abstract class ArrayEnumConvertor<T>: ComplexTypeBaseDescriptor
{
    /// <summary>
    /// Maps device strings to enum values. If an enum value sat under two keys, CreateSetValue
    /// would send whichever key the dictionary enumerates first.
    /// </summary>
    protected abstract Dictionary<string, T> Map { get; }

    internal override object CreateSetValue(object value)
    {
        if (value == null)
        {
            _log.LogError($"ArrayEnumConvertor.GetProperty item is null");
            return null;
        }

        var enumDevice = JsonHelpers.CreateFromJsonString<List<T>>(value.ToString());

        var strings = new List<string>();
        foreach (var item in enumDevice)
        {
            // This is a reverse lookup by value. With no match, FirstOrDefault returns a default
            // pair whose Key is null, so the value is logged and dropped. Example: with the
            // network table, WIRED gives "Wired".
            var valueKey = Map.Where(o => o.Value.Equals(item)).FirstOrDefault().Key;
            if (!string.IsNullOrWhiteSpace(valueKey)) strings.Add(valueKey);
            else _log.LogError("ArrayEnumConvertor.CreateSetValue Cannot get value for {0}", item);
        }

        // Returns null rather than an empty list when nothing could be mapped, including when the
        // JSON list was empty.
        if (strings.Any())
        {
            return strings;
        }
                    
        _log.LogError($"ArrayEnumConvertor.GetProperty deviceValue is empty");
        return null;
    }

    internal override string GetProperty(RequestResult result)
    {
        var value = result.getValue();
        var autoSelectValue = new List<T>();
        if (value != null)
        {
            // Only list results are converted. A null or non-list device value makes the method
            // return null.
            var availableValuesDevice = value as System.Collections.IList;
            if (availableValuesDevice != null)
            {
                foreach (var item in availableValuesDevice)
                {
                    var text = item.ToString();
                    var autoSelectItemValue = GetValue(text, Map);
                    autoSelectValue.Add(autoSelectItemValue);
                }

                return JsonHelpers.Serialize(autoSelectValue);
            }
        }

        return null;
    }

    internal override string DesirializeMste(XElement element, int propertyId)
    {
        var finalValue = new List<T>();
        foreach (var item in element.Descendants(Constants.ItemTag))
        {
            var valueAttribute = item.Attribute(Constants.ValueAttributeTag);
            if (valueAttribute == null)
            {
                _log.LogError("DeserializeDomainRestrictionGrid Cannot get value attribute {0}", item);
                continue;
            }

            var value = GetValue(valueAttribute.Value, Map);
            finalValue.Add(value);
        }

        return JsonHelpers.Serialize(finalValue.ToArray());
    }
}
