/*
 * Maps LDAP external address book rows between the device's ExtAddressBook objects and grid
 * dictionaries keyed by the setting IDs in _properties. GetGridValues reads the rows and converts
 * Enable through the converter registered in Properties. SetGridValues builds new ExtAddressBook
 * objects from the edited rows and fills any missing field from the matching row in
 * DevicePropValues. The two methods depend on the same ID order.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.GridsConvertors;

public class ExternalAddressBookGridConvertor
{
    /// <summary>
    /// Setting IDs by position: index 0 is Enable, and indexes 1 to 11 follow the field order used
    /// in both methods, so reordering this list changes which field each ID maps to.
    /// </summary>
    readonly List<int> _properties = new()
    {
        10321, 10322, 10323, 10324, 10325, 10326, 10327, 10328, 10329, 10330, 10331, 10332
    };

    public Dictionary<int, DeviceCommonSettingInfo> Properties { get; set; }
    public object DevicePropValues { get; set; }
    public object GetGridValues(object value)
    {
        var strs = ((ArrayList)value).ToArray();
        var data = new List<Utility.DomainModel.DeviceSettings.Models.Values.DeviceSettingsValues>();
        // Each element is cast to ExtAddressBook, and any other type throws InvalidCastException.
        foreach (ExtAddressBook eck in strs)
        {
            // Properties must map _properties[0] to a DeviceSettingInfo, because its converter
            // turns Enable into its grid form; the other fields pass through unchanged.
            var msteInfo = new Utility.DomainModel.DeviceSettings.Models.Values.DeviceSettingsValues
            {
                [_properties[0]] = ((DeviceSettingInfo)Properties[_properties[0]]).PropertyInfo.Converter.MsteToUi(eck.Enable, (byte)0),
                [_properties[1]] = eck.AddressBookName,
                [_properties[2]] = eck.ServerName,
                [_properties[3]] = eck.PortNumber,
                [_properties[4]] = eck.SearchTimeout,
                [_properties[5]] = eck.AuthenticationMode,
                [_properties[6]] = eck.UserName,
                [_properties[7]] = eck.Password,
                [_properties[8]] = eck.MaxSearchResult,
                [_properties[9]] = eck.SearchBase,
                [_properties[10]] = eck.DisplayMode,
                [_properties[11]] = eck.LdapsProtocolMode
            };
            data.Add(msteInfo);
        }

        return data;
    }
    public object SetGridValues(object value)
    {
        // The value must be a List of DeviceSettingsValues, and an empty list returns an empty
        // array.
        var data = (List<Utility.DomainModel.DeviceSettings.Models.Values.DeviceSettingsValues>)value;
        var ltype = new List<ExtAddressBook>();

        for (int i = 0; i < data.Count; i++)
        {
            var eck = new ExtAddressBook();
            // Rows are matched by index, so if the grid has more rows than DevicePropValues, the
            // indexer throws ArgumentOutOfRangeException.
            var deviceObjVal = (ExtAddressBook)((ArrayList)this.DevicePropValues)[i];
            // Fields missing from the edited row keep the device's current value, so a partial
            // edit does not clear the other fields.
            if (data[i].ContainsKey(_properties[0]))
                eck.Enable = MsteEnableToBool((string)data[i][_properties[0]]);
            else
                eck.Enable = deviceObjVal.Enable;

            eck.AddressBookName = data[i].ContainsKey(_properties[1]) ? (string)data[i][_properties[1]] : deviceObjVal.AddressBookName;
            eck.ServerName = data[i].ContainsKey(_properties[2]) ? (string)data[i][_properties[2]] : deviceObjVal.ServerName;
            eck.PortNumber = data[i].ContainsKey(_properties[3]) ? (string)data[i][_properties[3]] : deviceObjVal.PortNumber;
            eck.SearchTimeout = data[i].ContainsKey(_properties[4]) ? (string)data[i][_properties[4]] : deviceObjVal.SearchTimeout;
            eck.AuthenticationMode = data[i].ContainsKey(_properties[5]) ? (string)data[i][_properties[5]] : deviceObjVal.AuthenticationMode;
            eck.UserName = data[i].ContainsKey(_properties[6]) ? (string)data[i][_properties[6]] : deviceObjVal.UserName;
            eck.Password = data[i].ContainsKey(_properties[7]) ? (string)data[i][_properties[7]] : deviceObjVal.Password;
            eck.MaxSearchResult = data[i].ContainsKey(_properties[8]) ? (string)data[i][_properties[8]] : deviceObjVal.MaxSearchResult;
            eck.SearchBase = data[i].ContainsKey(_properties[9]) ? (string)data[i][_properties[9]] : deviceObjVal.SearchBase;
            eck.DisplayMode = data[i].ContainsKey(_properties[10]) ? (string)data[i][_properties[10]] : deviceObjVal.DisplayMode;
            // Each value present in the row is cast to string, so a value of any other type throws
            // InvalidCastException.
            eck.LdapsProtocolMode = data[i].ContainsKey(_properties[11]) ? (string)data[i][_properties[11]] : deviceObjVal.LdapsProtocolMode;


            ltype.Add(eck);
        }
        return ltype.ToArray();
    }
    bool MsteEnableToBool(string value)
    {
        // The comparison is ordinal and case-sensitive: "On" gives true, and every other string
        // gives false.
        return value.Equals("On") ? true : false;
    }
}
