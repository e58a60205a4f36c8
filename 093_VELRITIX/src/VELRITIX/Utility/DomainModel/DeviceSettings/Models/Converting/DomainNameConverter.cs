/*
 * Converts a list of domain names between the device's integer-keyed dictionary form and the UI
 * form. Going to the UI, each item becomes an entry keyed by PropertyId times 100 plus its
 * one-based position, and those entries are nested under PropertyId. Going back, a JSON object's
 * values are collected into a list and its keys are dropped.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting
{
  public class DomainNameConverter : ConverterInfo
  {
    /// <summary>
    /// Serves both as the outer key of the UI result and as the base of every inner key.
    /// </summary>
    int PropertyId;

    /// <summary>
    /// A null argument becomes 0, so the inner keys then run from 1 to 10.
    /// </summary>
    public DomainNameConverter(int? propertyId = 0)
    {
      this.Mste = MsteValueType.IntegerDictionary;

      PropertyId = propertyId.GetValueOrDefault();
    }

    public override object MsteToUi(object msteValue, byte spType)
    {
      var Value = msteValue as IEnumerable;

      if (Value == null)
      {
        return null;
      }

      ArrayList values = new ArrayList();

      DeviceSettingsValues dsv;

      foreach (var item in Value)
      {
        // A non-string item throws InvalidCastException here, while a null entry passes through as
        // null.
        values.Add((string)item);
      }

      dsv = Get(values);

      DeviceSettingsValues result = new DeviceSettingsValues();

      result.Add(PropertyId, dsv);

      return result;
    }

    public override object UiToMste(object uiValue)
    {
      if (uiValue == null)
      {
        return null;
      }

      string uiString;

      switch (uiValue.GetType().Name)
      {
        case "String":
          uiString = (string)uiValue;
          break;
        default:
          // Any non-string value is serialized to JSON so both cases are parsed as the same
          // string-to-string object.
          uiString = JsonConvert.SerializeObject(uiValue);
          break;
      }

      Dictionary<string, string> values = JsonConvert.DeserializeObject<Dictionary<string, string>>(uiString);

      ArrayList domainNames = new ArrayList();

      foreach (KeyValuePair<string, string> tagValue in values)
      {
        domainNames.Add(tagValue.Value);
      }

      return domainNames;
    }
    private DeviceSettingsValues Get(ArrayList value)
    {
      if (value == null)
      {
        return null;
      }

      // The list must hold at least ten entries, or the ArrayList indexer throws
      // ArgumentOutOfRangeException, and entries past the tenth are ignored.
      var result = new DeviceSettingsValues()
      {
        { Get(PropertyId, 1), value[0] },
        { Get(PropertyId, 2), value[1] },
        { Get(PropertyId, 3), value[2] },
        { Get(PropertyId, 4), value[3] },
        { Get(PropertyId, 5), value[4] },
        { Get(PropertyId, 6), value[5] },
        { Get(PropertyId, 7), value[6] },
        { Get(PropertyId, 8), value[7] },
        { Get(PropertyId, 9), value[8] },
        { Get(PropertyId, 10), value[9] },
      };

      return result;
    }

    /// <summary>
    /// For example, property 7 with index 3 gives 7 * 100 + 3 = 703.
    /// </summary>
    private int Get(int value, int index)
    {
      return value * 100 + index;
    }
  }
}
