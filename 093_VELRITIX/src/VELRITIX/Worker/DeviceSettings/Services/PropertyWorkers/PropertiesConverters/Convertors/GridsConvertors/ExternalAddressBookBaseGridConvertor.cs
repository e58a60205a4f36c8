/*
 * Combines the per-column property ids of an external address book grid into one grid value stored
 * under GridId, delegating each column to the array converter registered for its id. Each read
 * call appends one single-property row to the list under GridId: raw JSON is stored as is, and
 * MSTE XML goes through the column converter. Writing flattens those rows back into one
 * id-to-value dictionary, and GetProperty hands a device result straight to the column converter.
 * Ids with no registered converter are logged or skipped and never reach the grid.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;
using Microsoft.Extensions.Logging;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.GridsConvertors;

internal abstract class ExternalAddressBookBaseGridConvertor: ComplexTypeBase
{
    /// <summary>
    /// Holds the column converters by property id. One instance of each array converter is shared
    /// by every id that uses it. Keys are added with Add, so a repeated id would throw when the
    /// grid converter is constructed.
    /// </summary>
    private Dictionary<int, ComplexTypeBaseDescriptor> _converters = new Dictionary<int, ComplexTypeBaseDescriptor>();

    /// <summary>
    /// The key under which the row list is stored in the output values; each subclass supplies its
    /// own.
    /// </summary>
    internal abstract int GridId { get; }

    public ExternalAddressBookBaseGridConvertor()
    {
        var intWithIntDefaultValueConvertor = new ArrayIntWithEmptyValuesConvertor();
        var pasConvertor = new ArrayPasswordWithEmptyValuesConvertor();
        var stringConvertor = new ArrayWithEmptyValuesConvertor();

        _converters.Add(10321, stringConvertor);
        _converters.Add(10322, stringConvertor);
        _converters.Add(10323, stringConvertor);
        _converters.Add(10324, intWithIntDefaultValueConvertor);
        _converters.Add(10325, intWithIntDefaultValueConvertor);
        _converters.Add(10326, stringConvertor);
        _converters.Add(10327, stringConvertor);
        _converters.Add(10328, pasConvertor);
        _converters.Add(10329, intWithIntDefaultValueConvertor);
        _converters.Add(10330, stringConvertor);
        _converters.Add(10331, stringConvertor);
        _converters.Add(10332, stringConvertor);


        _converters.Add(10420, stringConvertor);
        _converters.Add(10421, stringConvertor);
        _converters.Add(10422, stringConvertor);
        _converters.Add(10423, intWithIntDefaultValueConvertor);
        _converters.Add(10424, intWithIntDefaultValueConvertor);
        _converters.Add(10425, stringConvertor);
        _converters.Add(10426, stringConvertor);
        _converters.Add(10427, new ExternalAddressBookFaxPassConvertor());
        _converters.Add(10428, intWithIntDefaultValueConvertor);
        _converters.Add(10429, stringConvertor);



        _converters.Add(10440, stringConvertor);
        _converters.Add(10441, stringConvertor);
        _converters.Add(10442, stringConvertor);
        _converters.Add(10443, stringConvertor);
        _converters.Add(10444, stringConvertor);
        _converters.Add(10445, stringConvertor);
        _converters.Add(10446, stringConvertor);
    }

    internal override void Desirialize(XElement element, DeviceSettingsValues outValues, int propertyId)
    {
        // JSON input is stored unchanged without running the column converter, though its id must
        // still be registered. Only MSTE XML is converted.
        if (IsJson(element))
        {
            var value = GetAttributeValue(element);
            DesirializeJson(propertyId, outValues, value);
        }
        else
        {
            DesirializeMste(element, outValues, propertyId);
        }
    }

    private void DesirializeJson(int propertyId, DeviceSettingsValues outValues, string json)
    {
        // Looked up before the id check but used only after it, so an unregistered id returns
        // without creating the grid list.
        outValues.TryGetValue(GridId, out var existingId);

        if (!_converters.ContainsKey(propertyId))
        {
            _log.LogError("ExternalAddressBookBaseGridConvertor cannot find convertor for {0}", propertyId);
            return;
        }

        var item = new DeviceSettingsValues();
        item.Add(propertyId, json);

        List<DeviceSettingsValues> l;
        // The first column read creates the list under GridId and later calls append to it. The
        // value stored there must be a List<DeviceSettingsValues>, or the cast below throws.
        // Example: reading 10321 and then 10322 yields two rows, {10321: json1} and {10322:
        // json2}.
        if (existingId == null)
        {
            l = new List<DeviceSettingsValues>();
            outValues.Add(GridId, l);
        }
        else
        {
            l = (List<DeviceSettingsValues>)existingId;
        }
        l.Add(item);
    }

    private void DesirializeMste(XElement element, DeviceSettingsValues outValues, int propertyId)
    {
        outValues.TryGetValue(GridId, out var existingId);

        if (!_converters.ContainsKey(propertyId))
        {
            _log.LogError("ExternalAddressBookBaseGridConvertor cannot find convertor for {0}", propertyId);
            return;
        }
           
        var item = new DeviceSettingsValues();
        // The column converter writes its result into a fresh row, which becomes one entry in the
        // list.
        _converters[propertyId].Desirialize(element, item, propertyId);

        List<DeviceSettingsValues> l;
        if (existingId == null)
        {
            l = new List<DeviceSettingsValues>();
            outValues.Add(GridId, l);
        }
        else
        {
            l = (List<DeviceSettingsValues>)existingId;
        }
        l.Add(item);
    }

    internal override object CreateSetValue(object value, int propertyId)
    {
        var deviceValue = new Dictionary<int, object>();
        var valueList = value as List<DeviceSettingsValues>;
        if (valueList != null)
        {
            foreach (var item in valueList)
            {
                // All rows merge into one dictionary, and an id seen in several rows keeps the
                // last row's converted value. Example: rows {10321: a}, {10322: b}, {10321: c}
                // give {10321: converted c, 10322: converted b}.
                foreach (var pair in item)
                {
                    if (!_converters.ContainsKey(pair.Key))
                    {
                        continue;
                    }

                    var itemValue = _converters[pair.Key].CreateSetValue(pair.Value);
                    deviceValue[pair.Key] = itemValue;
                }
            }
        }
        else
        {
            // A value that is not a row list is logged, and the method returns an empty
            // dictionary, not null.
            _log.LogError("CreateSetValue Cannot convert value to DeviceSettingsValues");
        }
        
        return deviceValue;

    }

    internal override string GetProperty(RequestResult result, int propertyId)
    {
        if (_converters.ContainsKey(propertyId))
        {
            return _converters[propertyId].GetProperty(result);
        }

        return null;
    }
}
