/*
 * Converts external fax address book rows between the device's form and the grid form.
 * GetGridValues turns an ArrayList of FaxServerExtAddressBook objects into one
 * DeviceSettingsValues dictionary per row, keyed by the setting IDs in _properties. SetGridValues
 * goes the other way and merges the edited rows with the current device rows held in
 * DevicePropValues. Properties must be set before GetGridValues is called, and DevicePropValues
 * must be set before SetGridValues is called.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.GridsConvertors;

public class ExternalAddressBookFaxGridConvertor
{
    /// <summary>
    /// Setting IDs by position: index 0 is Enable, and indexes 1 to 11 follow the field order used
    /// in both methods, so reordering this list changes which field each ID maps to.
    /// </summary>
    readonly List<int> _properties = new()
    {
        10420, 10421, 10422, 10423, 10424, 10425, 10426, 10427, 10428, 10429, 10440, 10441
    };

    public Dictionary<int, DeviceCommonSettingInfo> Properties { get; set; }
    public object DevicePropValues { get; set; }
    public object GetGridValues(object value)
    {
        var strs = ((ArrayList)value).ToArray();
        var data = new List<Utility.DomainModel.DeviceSettings.Models.Values.DeviceSettingsValues>();
        // The foreach casts each element, so any element that is not a FaxServerExtAddressBook
        // throws InvalidCastException; an empty ArrayList yields an empty list.
        foreach (FaxServerExtAddressBook facec in strs)
        {
            // Only Enable goes through the converter of the setting registered under
            // _properties[0]. Properties must hold that key as a DeviceSettingInfo, or the lookup
            // and cast throw. All other fields are copied unchanged.
            var msteInfo = new Utility.DomainModel.DeviceSettings.Models.Values.DeviceSettingsValues
            {
                [_properties[0]] = ((DeviceSettingInfo)Properties[_properties[0]]).PropertyInfo.Converter.MsteToUi(facec.Enable, (byte)0),
                [_properties[1]] = facec.AddressBookName,
                [_properties[2]] = facec.ServerName,
                [_properties[3]] = facec.PortNumber,
                [_properties[4]] = facec.SearchTimeout,
                [_properties[5]] = facec.AuthenticationMode,
                [_properties[6]] = facec.UserName,
                [_properties[7]] = facec.Password,
                [_properties[8]] = facec.MaxSearchResult,
                [_properties[9]] = facec.SearchBase,
                [_properties[10]] = facec.DisplayMode,
                [_properties[11]] = facec.LdapsProtocolMode
            };
            data.Add(msteInfo);
        }

        return data;
    }
    public object SetGridValues(object value)
    {
        var data = (List<Utility.DomainModel.DeviceSettings.Models.Values.DeviceSettingsValues>)value;
        var ltype = new List<FaxServerExtAddressBook>();

        for (int i = 0; i < data.Count; i++)
        {
            var facec = new FaxServerExtAddressBook();
            // Grid row i is paired with device row i by position, so DevicePropValues must be an
            // ArrayList with at least data.Count entries.
            var deviceObjVal = (FaxServerExtAddressBook)((ArrayList)this.DevicePropValues)[i];
            // A key missing from the row means the field was not sent, so the current device value
            // is kept.
            if (data[i].ContainsKey(_properties[0]))
                facec.Enable = MsteEnableToBool((string)data[i][_properties[0]]);
            else
                facec.Enable = deviceObjVal.Enable;

            // Each value present in the row is cast to string, so a value of any other type throws
            // InvalidCastException.
            facec.AddressBookName = data[i].ContainsKey(_properties[1]) ? (string)data[i][_properties[1]] : deviceObjVal.AddressBookName;
            facec.ServerName = data[i].ContainsKey(_properties[2]) ? (string)data[i][_properties[2]] : deviceObjVal.ServerName;
            facec.PortNumber = data[i].ContainsKey(_properties[3]) ? (string)data[i][_properties[3]] : deviceObjVal.PortNumber;
            facec.SearchTimeout = data[i].ContainsKey(_properties[4]) ? (string)data[i][_properties[4]] : deviceObjVal.SearchTimeout;
            facec.AuthenticationMode = data[i].ContainsKey(_properties[5]) ? (string)data[i][_properties[5]] : deviceObjVal.AuthenticationMode;
            facec.UserName = data[i].ContainsKey(_properties[6]) ? (string)data[i][_properties[6]] : deviceObjVal.UserName;
            facec.Password = data[i].ContainsKey(_properties[7]) ? (string)data[i][_properties[7]] : deviceObjVal.Password;
            facec.MaxSearchResult = data[i].ContainsKey(_properties[8]) ? (string)data[i][_properties[8]] : deviceObjVal.MaxSearchResult;
            facec.SearchBase = data[i].ContainsKey(_properties[9]) ? (string)data[i][_properties[9]] : deviceObjVal.SearchBase;
            facec.DisplayMode = data[i].ContainsKey(_properties[10]) ? (string)data[i][_properties[10]] : deviceObjVal.DisplayMode;
            facec.LdapsProtocolMode = data[i].ContainsKey(_properties[11]) ? (string)data[i][_properties[11]] : deviceObjVal.LdapsProtocolMode;
            ltype.Add(facec);
        }
        // The result is an array of FaxServerExtAddressBook, not a List.
        return ltype.ToArray();
    }
    bool MsteEnableToBool(string value)
    {
        // Only the exact, case-sensitive "On" gives true, so "on" or "Off" give false; a null
        // value throws NullReferenceException.
        return value.Equals("On") ? true : false;
    }
}
