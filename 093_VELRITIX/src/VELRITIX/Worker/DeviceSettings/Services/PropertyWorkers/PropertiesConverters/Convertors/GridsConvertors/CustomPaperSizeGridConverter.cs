/*
 * Handles the grid of custom paper size settings. GetUpdatedGridValues adds one property's values
 * as a column across the rows. SetGridValues turns the rows back into arrays for keys 5405 and
 * 5406, either in row order or, depending on the model's paper type, as one slot per supported
 * size category. Paper type and category slots live in instance fields set during SetGridValues,
 * so they carry over to later calls that pass no model name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using Newtonsoft.Json;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.GridsConvertors;

public class CustomPaperSizeGridConverter
{
    /// <summary>
    /// This is the paper type used by SetGridValues: types 1 and 3 list values in row order, while
    /// type 2 fills the category slots. It stays 1 until a model name supplies the LogicType of
    /// property 5405.
    /// </summary>
    private int _paperTypeDefaultValue = 1;
    /// <summary>
    /// These map category names to value slots. They are built from the model's supported
    /// parameters for 7014 with every slot null, and stay null until a model name is given.
    /// </summary>
    private Dictionary<string, int?> _widthDefaultValue;
    private Dictionary<string, int?> _heigthDefaultValue;
    public CustomPaperSizeGridConverter()
    {
    }

    public object GetUpdatedGridValues(object value, object valueToAdd, int propKey)
    {
        int elIndex = 0;
        bool isValue = false;
        List<DeviceSettingsValues> prValue;
        List<DeviceSettingsValues> resValue;
        if (value != null)
        {
            isValue = true;
            prValue = (List<DeviceSettingsValues>)value!;
            resValue = new List<DeviceSettingsValues>(prValue);
        }
        else
        {
            prValue = new List<DeviceSettingsValues>();
            resValue = new List<DeviceSettingsValues>();
        }

        if (DevicePropertyList._paperSizeCustomSettings.FindIndex(el => el == propKey) == -1)
        {
            return prValue;
        }

        var values = valueToAdd as IEnumerable;
        foreach (var el in values!)
        {
            // Null elements are skipped without using up a row position. For example, one existing
            // row and [3, null, 4] give that row 3 and a new row holding 4.
            if (el == null) continue;
            if (isValue && resValue.Count > elIndex)
            {
                // The copied list shares its row objects with the one passed in, so this also
                // changes the caller's rows.
                resValue[elIndex].Add(propKey, el is int integer ? integer : 0);
                elIndex++;
            }
            else
            {
                resValue.Add(new DeviceSettingsValues() { [propKey] = el is int integer ? integer : 0 });
                elIndex++;
            }

        }

        return resValue;
    }

    public void SetGridValues(ref Dictionary<int, object> result, object value, string modelName)
    {
        if (!string.IsNullOrWhiteSpace(modelName))
        {
            IDeviceControllerAdapterFactory deviceControllerAdapterFactory = new DeviceControllerAdapterFactory();
            IDeviceControllerAdapter deviceControllerAdapter = deviceControllerAdapterFactory.GetDeviceController(modelName);
            var propertyType = deviceControllerAdapter.GetProperty(5405);
            // The type is replaced on every call that has a model name, but the slots are replaced
            // only when the model reports categories.
            _paperTypeDefaultValue = propertyType.LogicType;
            var customSizeCategory = deviceControllerAdapter.GetSupportedParameters(7014);
            if (customSizeCategory != null && customSizeCategory != null && customSizeCategory.Length > 0)
            {
                _widthDefaultValue = new Dictionary<string, int?>();
                _heigthDefaultValue = new Dictionary<string, int?>();
                foreach (var el in customSizeCategory)
                {
                    _widthDefaultValue.Add(el, null);
                    _heigthDefaultValue.Add(el, null);
                }
            }
        }

        List<DeviceSettingsValues> list = (List<DeviceSettingsValues>)value;
        if (list == null)
        {
            return;
        }

        ArrayList length = new ArrayList();
        ArrayList height = new ArrayList();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].ContainsKey(5405))
            {
                UIValueInfo? item;
                try
                {
                    item = JsonConvert.DeserializeObject<UIValueInfo>((string)list[i][5405]);
                }
                catch (Exception)
                {
                    item = null;
                }

                if (item != null)
                {
                    // Types 1 and 3 append values in row order. Otherwise the value goes into the
                    // width slot named by the row's 5400 string, and rows with an unknown category
                    // are dropped.
                    if (_paperTypeDefaultValue == 1 ||
                        _paperTypeDefaultValue == 3)
                    {
                        length.Add(Convert.ToInt32(item.Value));
                    }
                    else if (list[i].ContainsKey(5400))
                    {
                        string strType = (string)list[i][5400];
                        if (_widthDefaultValue.ContainsKey(strType))
                        {
                            _widthDefaultValue[strType] = Convert.ToInt32(item.Value);
                        }
                    }
                }
            }

            if (list[i].ContainsKey(5406))
            {
                UIValueInfo? item1;
                try
                {
                    item1 = JsonConvert.DeserializeObject<UIValueInfo>((string)list[i][5406]);
                }
                catch (Exception)
                {
                    item1 = null;
                }

                if (item1 != null)
                {
                    if (_paperTypeDefaultValue == 1 ||
                        _paperTypeDefaultValue == 3)
                    {
                        height.Add(Convert.ToInt32(item1.Value));
                    }
                    else if (_paperTypeDefaultValue == 2)
                    {
                        // Height slots are filled only for type 2, matched by the row's 5400
                        // string.
                        if (list[i].ContainsKey(5400))
                        {
                            string strType = (string)list[i][5400];
                            if (_heigthDefaultValue!.ContainsKey(strType))
                            {
                                _heigthDefaultValue[strType] = Convert.ToInt32(item1.Value);
                            }
                        }
                    }
                }
            }
        }

        // For type 2, the arrays hold one entry per category slot in the dictionary's enumeration
        // order, with null for categories no row supplied. For example, categories A and B with
        // only A given yield [widthA, null].
        if (_paperTypeDefaultValue == 2)
        {
            foreach (var el in _widthDefaultValue!)
            {
                length.Add(el.Value);
            }

            foreach (var el in _heigthDefaultValue!)
            {
                height.Add(el.Value);
            }
        }

        if (length.Count > 0)
        {
            result.Add(5405, length);
        }

        if (height.Count > 0)
        {
            // Dictionary.Add throws if result already holds the key, and empty arrays are not
            // added.
            result.Add(5406, height);
        }
    }

    public static string SimplifySetValue(object value)
    {
        UIValueInfo? item;
        try
        {
            item = JsonConvert.DeserializeObject<UIValueInfo>(value.ToString()!);
        }
        catch (Exception)
        {
            // A null or unparseable value gives an empty string.
            item = null;
        }

        if (item != null)
        {
            return item.ShownValue;
        }
        return string.Empty;
    }
}
