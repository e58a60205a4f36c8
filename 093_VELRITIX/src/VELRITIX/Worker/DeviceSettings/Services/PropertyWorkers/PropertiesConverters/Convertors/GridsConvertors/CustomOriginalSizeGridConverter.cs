/*
 * Handles the grid of original-size paper settings. GetUpdatedGridValues adds one property's array
 * of values as a column across the grid rows. SetGridValues pulls the UIValueInfo values of keys
 * 5407 and 5408 back out into per-key arrays, and SimplifySetValue reduces a UIValueInfo JSON
 * string to its shown text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using Newtonsoft.Json;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.GridsConvertors;

public class CustomOriginalSizeGridConverter
{
    public CustomOriginalSizeGridConverter()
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
            // The new list copies only the row references, so adding a column also changes the
            // rows of the list passed in.
            resValue = new List<DeviceSettingsValues>(prValue);
        }
        else
        {
            prValue = new List<DeviceSettingsValues>();
            resValue = new List<DeviceSettingsValues>();
        }

        if (DevicePropertyList._paperSizeOriginalSettings.FindIndex(el => el == propKey) == -1)
        {
            // Keys not listed in _paperSizeOriginalSettings leave the grid unchanged.
            return prValue;
        }

        var values = valueToAdd as IEnumerable;
        elIndex = 0;
        foreach (var el in values!)
        {
            // Values go to rows by position, and extra values create new rows. For example, two
            // rows and [5, 7, 9] fill both rows and add a third row holding 9. Non-int values are
            // stored as 0.
            if (isValue && resValue.Count > elIndex)
            {
                resValue[elIndex].Add(propKey, el is int integer ? integer : 0);
            }
            else
            {
                resValue.Add(new DeviceSettingsValues() { [propKey] = el is int integer1 ? integer1 : 0 });
            }

            elIndex++;
        }

        return resValue;
    }

    public void SetGridValues(ref Dictionary<int, object> result, object value)
    {
        List<DeviceSettingsValues> list = (List<DeviceSettingsValues>)value;
        ArrayList length = new ArrayList();
        ArrayList height = new ArrayList();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].ContainsKey(5407))
            {
                UIValueInfo? item;
                try
                {
                    // A row whose entry is not valid UIValueInfo JSON is skipped, so the output
                    // arrays can be shorter than the row count.
                    item = JsonConvert.DeserializeObject<UIValueInfo>((string)list[i][5407]);
                }
                catch (Exception)
                {
                    item = null;
                }

                if (item != null)
                {
                    length.Add(item.Value);
                }
            }

            if (list[i].ContainsKey(5408))
            {
                UIValueInfo? item1;
                try
                {
                    item1 = JsonConvert.DeserializeObject<UIValueInfo>((string)list[i][5408]);
                }
                catch (Exception)
                {
                    item1 = null;
                }

                if (item1 != null)
                {
                    height.Add(item1.Value);
                }
            }
        }

        if (length.Count > 0)
        {
            // Dictionary.Add throws if result already holds the key. Empty arrays are not added at
            // all.
            result.Add(5407, length);
        }

        if (height.Count > 0)
        {
            result.Add(5408, height);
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
            // Both unparseable input and a null parse give an empty string.
            return string.Empty;
        }

        if (item != null)
        {
            return item.ShownValue;
        }
        return string.Empty;
    }
}
