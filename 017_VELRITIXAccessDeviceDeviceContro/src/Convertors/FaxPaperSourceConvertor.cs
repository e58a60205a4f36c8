/*
 * Translates the fax paper-source setting between the device's array of cassette enums and a list
 * of display labels. There is one label per cassette and "None" for no cassette. Vo2Ui turns an
 * enum array into an ArrayList of labels, and Ui2Vo turns an enumerable of labels back into an
 * enum array. Both directions go through the same nine string constants, so a label changed here
 * changes both. The empty and none cases mirror each other: a device array holding only NONE is
 * shown as an empty list, and an empty UI list is sent back as a single NONE. Initialize does
 * nothing.
 */
using System;
using System.Collections;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
  internal class FaxPaperSourceConvertor : IPropertyConvertor
  {
    /// <summary>
    /// Display labels matched by exact, case-sensitive comparison in Ui2Vo, so a label that differs
    /// in case or spacing is ignored.
    /// </summary>
    private const string Cassette1 = "Cassette 1";
    private const string Cassette2 = "Cassette 2";
    private const string Cassette3 = "Cassette 3";
    private const string Cassette4 = "Cassette 4";
    private const string Cassette5 = "Cassette 5";
    private const string Cassette6 = "Cassette 6";
    private const string Cassette7 = "Cassette 7";
    private const string Cassette8 = "Cassette 8";
    private const string NoCassette = "None";
    private static readonly ILogger<ArrayConvertor> Log = Logger.Create<ArrayConvertor>();

    public void Initialize(System.Collections.Generic.List<System.Xml.XmlNode> nodes, KmwsDeviceController.KmwsProperty property)
    {
    }

    /// <summary>
    /// Returns labels in the same order as the device array; unknown enum values are dropped rather
    /// than failing the whole conversion.
    /// </summary>
    public object Vo2Ui(object value)
    {
      ArrayList result = new ArrayList();
      // A null device value gives an empty list, the same shape the UI receives when only NONE is
      // configured.
      if (value == null)
      {
        FaxPaperSourceConvertor.Log.LogDebug("FaxPaperSource(): Returned Value == null!");
        return result;
      }
      try
      {
        FaxPaperSourceConvertor.Log.LogDebug("FaxPaperSource Vo2UI.Initialize()");
        if (value != null)
        {
          // The direct cast throws InvalidCastException when value is not a CASSETTE_TYPE array;
          // the catch below logs it, and whatever labels were already added are still returned.
          foreach (VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE cassetteType in (VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE[]) value)
          {
            switch (cassetteType)
            {
              case VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.CASSETTE_1:
                result.Add(Cassette1);
                continue;
              case VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.CASSETTE_2:
                result.Add(Cassette2);
                continue;
              case VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.CASSETTE_3:
                result.Add(Cassette3);
                continue;
              case VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.CASSETTE_4:
                result.Add(Cassette4);
                continue;
              case VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.CASSETTE_5:
                result.Add(Cassette5);
                continue;
              case VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.CASSETTE_6:
                result.Add(Cassette6);
                continue;
              case VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.CASSETTE_7:
                result.Add(Cassette7);
                continue;
              case VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.CASSETTE_8:
                result.Add(Cassette8);
                continue;
              case VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.NONE:
                result.Add(NoCassette);
                continue;
              // Enum values outside the nine handled cases add nothing, so the result can be
              // shorter than the input.
              default:
                continue;
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Logging here replaces throwing, so callers always get an ArrayList back, possibly
        // partial or empty.
        FaxPaperSourceConvertor.Log.LogError("FaxPaperSourceConvertor Vo2UI.Initialize(): Exception caught while converting FaxPaperSourceConvertor:", ex);
      }
      foreach (string str in result)
        FaxPaperSourceConvertor.Log.LogDebug("FaxPaperSourceConvertor(): Get Cassette List: " + str);
      // A lone NONE is collapsed to an empty list, e.g. [NONE] gives [], while [CASSETTE_1, NONE]
      // keeps both labels, "Cassette 1" and "None".
      if (result.Count == 1 && (string) result[0] == NoCassette)
        return new ArrayList();
      return result;
    }

    /// <summary>
    /// Builds the enum array the device expects from UI labels and guarantees it is never empty.
    /// </summary>
    public object Ui2Vo(object value)
    {
      System.Collections.Generic.List<VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE> result = new System.Collections.Generic.List<VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE>();
      // Non-enumerable input, including null, short-circuits to the single-element array [NONE].
      if (!(value is IEnumerable enumerable) || enumerable.Equals((object) 0))
      {
        FaxPaperSourceConvertor.Log.LogDebug("FaxPaperSource(): Returned Value == null!");
        result.Add(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.NONE);
        return result.ToArray();
      }
      try
      {
        if (value != null)
        {
          FaxPaperSourceConvertor.Log.LogDebug("FaxPaperSource UI2Vo.Initialize()");
          // Each element is cast to string; a non-string element throws, is logged below, and the
          // enums gathered before it are kept.
          foreach (string str in enumerable)
          {
            switch (str)
            {
              case Cassette1:
                result.Add(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.CASSETTE_1);
                break;
              case Cassette2:
                result.Add(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.CASSETTE_2);
                break;
              case Cassette3:
                result.Add(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.CASSETTE_3);
                break;
              case Cassette4:
                result.Add(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.CASSETTE_4);
                break;
              case Cassette5:
                result.Add(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.CASSETTE_5);
                break;
              case Cassette6:
                result.Add(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.CASSETTE_6);
                break;
              case Cassette7:
                result.Add(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.CASSETTE_7);
                break;
              case Cassette8:
                result.Add(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.CASSETTE_8);
                break;
              case NoCassette:
                result.Add(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.NONE);
                break;
            }
          }
        }
      }
      catch (Exception ex)
      {
        FaxPaperSourceConvertor.Log.LogError("FaxPaperSourceConvertor UI2VO.Initialize(): Exception caught while converting FaxPaperSourceConvertor:", ex);
      }
      foreach (VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE cassetteType in result)
        FaxPaperSourceConvertor.Log.LogDebug("Cassette List contained:" + cassetteType.ToString());
      // An empty or fully unrecognised UI list becomes [NONE]. For example ["Cassette 9"] gives
      // [NONE], which Vo2Ui shows again as an empty list.
      if (result.Count == 0)
        result.Add(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.CASSETTE_TYPE.NONE);
      return result.ToArray();
    }
  }
}
