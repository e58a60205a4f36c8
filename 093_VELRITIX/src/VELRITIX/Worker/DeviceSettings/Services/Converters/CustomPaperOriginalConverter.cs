/*
 * Converts a device's custom paper or original size setting between two forms: a device-side
 * object holding parallel lists of on/off flags and width/height entries, and a nested UI map of
 * numbered entries. MsteToUi flattens the object into entries keyed by base id and position, and
 * UiToMste rebuilds the object from such a map. SerializeUi runs UiToMste and splits the result
 * into one string column per device property. DeserializeMste does the reverse, merging one
 * incoming column at a time into the map stored under the base id. The base id given to the
 * constructor fixes every key the instance builds or reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Utility.DomainModel.DeviceSettings.Converting;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace VELRITIX.Worker.DeviceSettings.Services.Converters
{
  public class CustomPaperOriginalConverter : ConverterInfo
  {
    private static readonly ILogger<CustomPaperOriginalConverter> _logger = Logger.Create<CustomPaperOriginalConverter>();

    private static readonly MeasurementConverter _measurementConverter = new MeasurementConverter();

    /// <summary>
    /// Property id this instance converts; a null argument becomes 0. It prefixes every entry key
    /// and is used to look up the width and height ids.
    /// </summary>
    private int _base;

    /// <summary>
    /// Sub-property ids for one entry, matched by position to the On/Off, width, height strings in
    /// CreateEntryValues. Ids other than 60328 and 60329 get an empty list.
    /// </summary>
    private List<int> _actualList;

    public CustomPaperOriginalConverter(int? propertyId = 0)
    {
      _base = propertyId.GetValueOrDefault();

      _actualList = _base switch
      {
        60328 => DevicePropertyList._customPaperSizeSettings,
        60329 => DevicePropertyList._customOriginalSizeSettings,
        _ => new List<int>()
      };
    }

    public override object MsteToUi(object msteValue, byte spType)
    {
      if (msteValue is CustomPaperOriginalSetting setting)
      {
        // One string row per on/off flag; sizes are then appended to the row at the same position,
        // so a full row reads On/Off, width, height.
        var uiSettings = new List<List<string>>();

        foreach (ON_OFF_TYPE enable in setting.enabledList)
        {
          uiSettings.Add(new List<string> { enable.Equals(ON_OFF_TYPE.ON) == true ? "On" : "Off" });
        }

        var count = 0;

        // Sizes pair with flags by position only, so flags beyond the end of the size list keep a
        // one-item row.
        foreach (CUSTOM_MEDIA_SIZE_ENTRY size in setting.sizeList)
        {
          if (uiSettings[count] != null)
          {
            uiSettings[count].Add(size.width.ToString());
            uiSettings[count].Add(size.height.ToString());
          }
          count++;
        }

        var result = new DeviceSettingsValues();

        // Entry numbers start at 1: with base 60328 the first row is stored under 6032801 and the
        // second under 6032802.
        var i = 1;

        foreach (List<string> uiSetting in uiSettings)
        {
          result.Add(ComposeKey(_base, i), CreateEntryValues(i, uiSetting));
          i++;
        }

        return result;
      }

      _logger.LogError($"MsteToUi(). msteValue is not CustomPaperOriginalSetting. msteValue:{msteValue}");

      return null;
    }

    public override object UiToMste(object uiValue)
    {
      // Values that are not already a map are read as JSON text from ToString; any deserialization
      // failure is logged and yields null.
      if (uiValue is not DeviceSettingsValues values)
      {
        _logger.LogWarning($"UiToMste(): Received value is not DeviceSettingsValues complex property");

        try
        {
          _logger.LogInformation("UiToMste(): Attempting to deserialize uiValue:" + uiValue);

          values = JsonConvert.DeserializeObject<DeviceSettingsValues>(uiValue?.ToString());

          _logger.LogInformation($"UiToMste(): Attempt success.");
        }
        catch (Exception ex)
        {
          _logger.LogError($"UiToMste(): Received value could not be converted to DeviceSettingsValues complex property. Exception:{ex}");
          return null;
        }
      }

      var result = new CustomPaperOriginalSetting();

      // Entries are appended in enumeration order, not sorted by their entry number.
      foreach (var item in values)
      {
        if (item is KeyValuePair<int, dynamic> keyValuePair)
        {
          // Recovers the entry number from the outer key, e.g. 6032802 - 60328*100 = 2.
          var saadikPropertyId = keyValuePair.Key - _base * 100;

          // With base 60328 and entry 2 this gives 60328*1000 + 202 = 60328202. Width and height
          // use the X and Y ids from the dictionary in the same way.
          var onOffPropertyId = ComposeSubKey(_base, saadikPropertyId);
          var widthPropertyId = ComposeSubKey(DevicePropertyList._customEnableSizeDictionary[_base]["X"], saadikPropertyId);
          var heightPropertyId = ComposeSubKey(DevicePropertyList._customEnableSizeDictionary[_base]["Y"], saadikPropertyId);

          if (keyValuePair.Value is DeviceSettingsValues customValues)
          {
            // A missing on/off key adds no flag for this entry, but the size entry below is still
            // added, so the two lists can differ in length.
            if (customValues.TryGetValue(onOffPropertyId, out object onOffValue) == true)
            {
              if (onOffValue?.ToString()?.ToUpper() == "ON")
              {
                result.enabledList.Add(ON_OFF_TYPE.ON);
              }
              else
              {
                result.enabledList.Add(ON_OFF_TYPE.OFF);
              }
            }

            var customSizeEntry = new CUSTOM_MEDIA_SIZE_ENTRY();

            if (customValues.TryGetValue(widthPropertyId, out object widthValue) == true)
            {
              var widthText = widthValue.ToString();
              // A decimal point marks the text as inches, otherwise millimetres. The converter's
              // output must parse as an int, else widthSpecified is not set.
              var widthValueUnit = widthText.IndexOf('.') != -1 ? "inch" : "mm";

              if (int.TryParse(_measurementConverter.FromUi2Be(widthValueUnit, widthText), out int intWidth) == true)
              {
                customSizeEntry.width = intWidth;
                customSizeEntry.widthSpecified = true;
              }
            }

            if (customValues.TryGetValue(heightPropertyId, out object heightValue) == true)
            {
              var heightText = heightValue.ToString();
              var heightValueUnit = heightText.IndexOf('.') != -1 ? "inch" : "mm";

              if (int.TryParse(_measurementConverter.FromUi2Be(heightValueUnit, heightText), out int intHeight) == true)
              {
                customSizeEntry.height = intHeight;
                customSizeEntry.heightSpecified = true;
              }
            }

            // Every nested map adds one size entry, even when neither width nor height was found.
            result.sizeList.Add(customSizeEntry);
          }
        }
      }

      return result;           
    }

    /// <summary>
    /// Returns a map from property id to string column: the base id gets the On/Off flags, and the
    /// X and Y ids get the widths and heights, each list ordered by entry. Empty lists are left
    /// out, and null means the UI value could not be converted.
    /// </summary>
    public Dictionary<int, List<string>> SerializeUi(object uiValue)
    {
      var msteResult = UiToMste(uiValue) as CustomPaperOriginalSetting;

      if (msteResult is CustomPaperOriginalSetting setting)
      {
        var result = new Dictionary<int, List<string>>();

        if (setting?.enabledList?.Count > 0)
        {
          var onOffList = new List<string>();

          foreach (ON_OFF_TYPE enable in setting.enabledList)
          {
            onOffList.Add(enable == ON_OFF_TYPE.ON ? "On" : "Off");
          }

          result.Add(_base, onOffList);
        }

        if (setting?.sizeList?.Count > 0)
        {
          var widthList = new List<string>();
          var heightList = new List<string>();

          foreach (CUSTOM_MEDIA_SIZE_ENTRY size in setting.sizeList)
          {
            widthList.Add(size.width.ToString());
            heightList.Add(size.height.ToString());
          }

          result.Add(DevicePropertyList._customEnableSizeDictionary[_base]["X"], widthList);

          result.Add(DevicePropertyList._customEnableSizeDictionary[_base]["Y"], heightList);
        }

        return result;
      }

      return null;
    }

    /// <summary>
    /// Merges one device column (an ArrayList of strings) for propertyId into the map stored under
    /// the base id in outValues, then rewrites that map through MsteToUi. The stored map is first
    /// turned back into lists with UiToMste, so columns for the same setting can arrive in separate
    /// calls.
    /// </summary>
    public void DeserializeMste(ref DeviceSettingsValues outValues, int propertyId, object msteValue)
    {
      CustomPaperOriginalSetting originalValue;

      List<ON_OFF_TYPE> enabledList;

      List<CUSTOM_MEDIA_SIZE_ENTRY> sizeList;

      if (outValues.TryGetValue(_base, out object existingValue) == true)
      {
        originalValue = UiToMste(existingValue) as CustomPaperOriginalSetting;

        enabledList = originalValue?.enabledList;

        sizeList = originalValue?.sizeList;
      }
      else
      {
        originalValue = new CustomPaperOriginalSetting();

        enabledList = new List<ON_OFF_TYPE>();

        sizeList = new List<CUSTOM_MEDIA_SIZE_ENTRY>();
      }

      if (msteValue is ArrayList values)
      {
        var count = 0;

        // Incoming values are written over existing positions only when both stored lists already
        // hold entries; otherwise each value is appended as a new item.
        var valid = enabledList?.Count > 0 && sizeList?.Count > 0;

        // Each element is cast to string, and widths and heights go through int.Parse, which
        // throws on non-numeric text. No inch conversion is applied here.
        foreach (string value in values)
        {
          // 60328 and 60329 carry flags, 60330 and 60332 carry widths, and 60331 and 60333 carry
          // heights.
          switch (propertyId)
          {
            case 60328:
            case 60329:
              {
                if (valid == true)
                {
                  enabledList[count] = value.ToUpper() == "ON" ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                }
                else
                {
                  enabledList.Add(value.ToUpper() == "ON" ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF);
                }

                break;
              }
            case 60330:
            case 60332:
              {
                if (valid == true)
                {
                  sizeList[count].width = int.Parse(value);
                  sizeList[count].widthSpecified = true;
                }
                else
                {
                  sizeList.Add(new CUSTOM_MEDIA_SIZE_ENTRY
                  {
                    width = int.Parse(value),
                    widthSpecified = true
                  });
                }
                break;
              }
            case 60331:
            case 60333:
              {
                if (valid == true)
                {
                  sizeList[count].height = int.Parse(value);
                  sizeList[count].heightSpecified = true;
                }
                else
                {
                  sizeList.Add(new CUSTOM_MEDIA_SIZE_ENTRY
                  {                   
                    height = int.Parse(value),
                    heightSpecified = true
                  });
                }

                break;
              }
          }
          count++;
        }
      }

      originalValue.enabledList = enabledList;
      originalValue.sizeList = sizeList;
      var ui = MsteToUi(originalValue, 0);
      // TryAdd fails when the base key already exists, and in that case the new map replaces the
      // old one.
      if (!outValues.TryAdd(_base, ui))
      {
        outValues[_base] = ui;
      }
    }

    private int ComposeKey(int baseKey, int partKey)
    {
      // Entry key: base 60328 with part 3 gives 6032803; parts below 100 stay inside the base's
      // range.
      return baseKey * 100 + partKey;
    }

    private int ComposeSubKey(int baseKey, int partKey)
    {
      // Sub-key: base times 1000 plus the part repeated in the hundreds and units digits, e.g.
      // 60328 and 2 give 60328202. Parts up to 9 keep it below the next base's range.
      return baseKey * 1000 + 100 * partKey + partKey;
    }

    /// <summary>
    /// Builds one entry's nested map by pairing each string of the row with the sub-property id at
    /// the same position in _actualList, each composed with the entry number d.
    /// </summary>
    private DeviceSettingsValues CreateEntryValues(int d, List<string> o)
    {
      var deviceSettingsValues = new DeviceSettingsValues();
      var i = 0;
      foreach (string data in o)
        deviceSettingsValues.Add(ComposeSubKey(_actualList[i++], d), data);
      return deviceSettingsValues;
    }
  }
}
