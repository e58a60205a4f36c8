/*
 * Maps exactly four logical printers between the device's list form and the UI's nested settings
 * map, in both directions. UiToMste parses the UI value as JSON into a DeviceSettingsValues. It
 * then requires one sub-map for each printer from 1 to 4 and builds a LogicalPrinter from each;
 * any missing or malformed printer aborts the whole conversion with null. MsteToUi goes the other
 * way and keys each printer's sub-map by its 1-based position. Both directions share the same two
 * id formulas, so the keys written by one are the keys read by the other.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.Worker.DeviceSettings.Services.Converters
{
  public class LogicalPrintersConverter : ConverterInfo
  {
    private int _optionId = 0;

    /// <summary>
    /// One logger shared by all instances; it is used for every rejected-input warning.
    /// </summary>
    private static readonly ILogger Log =
     Logger.Create<LogicalPrintersConverter>();

    /// <summary>
    /// The value type defaults to Complex but can be overridden, and a null propertyId becomes 0.
    /// </summary>
    public LogicalPrintersConverter(MsteValueType mste = MsteValueType.Complex, int? propertyId = 0)
    {
      Mste = mste;
      _optionId = propertyId.GetValueOrDefault();
    }

    public override object UiToMste(object uiValue)
    {
      try
      {
        // A null input makes ToString throw inside the try, and text that is not a JSON object
        // fails to deserialize; both cases land in the catch and return null.
        uiValue = JsonConvert.DeserializeObject<DeviceSettingsValues>(uiValue.ToString());
      }
      catch
      {
        Log.LogWarning("UiToMste(): uiValue is not valid");
        return null;
      }

      DeviceSettingsValues uiComplexValues = uiValue as DeviceSettingsValues;
      if (uiComplexValues == null)
      {
        Log.LogWarning("UiToMste(): Received value is not complex property");
        return null;
      }

      DeviceSettingsValues deviceSettingsValues = uiValue as DeviceSettingsValues;
      if (deviceSettingsValues == null)
      {
        Log.LogWarning("UiToMste(): Settings value is null");
        return null;
      }

      List<LogicalPrinter> logicalPrinters = new List<LogicalPrinter>();
      // Printers 1 to 4 must all be present, and any additional printer keys in the map are
      // ignored.
      int settingsCount = 4; // Fixed number of logical printers
      for (int i = 1; i <= settingsCount; i++)
      {
        // Printer key, e.g. printer 3 gives 1006103.
        int key = CreateProperyIdentifier(i);
        if (!deviceSettingsValues.ContainsKey(key))
        {
          Log.LogWarning($"UiToMste(): Received value doesn't contain logical printer {i} property");
          return null;
        }

        DeviceSettingsValues currentLogicalPrinter = deviceSettingsValues[key] as DeviceSettingsValues;
        if (currentLogicalPrinter == null)
        {
          Log.LogWarning($"UiToMste(): Received logical printer {i} is not a complex property");
          return null;
        }

        LogicalPrinter logicalPrinter = CreateLogicalPrinterSettings(currentLogicalPrinter, i);
        if (logicalPrinter == null)
        {
          Log.LogWarning($"UiToMste(): Unable to create logical printer {i} object");
          return null;
        }

        logicalPrinters.Add(logicalPrinter);
      }

      return logicalPrinters;
    }

    public override object MsteToUi(object uiValue, byte spType)
    {
      // Input that is not enumerable yields null. An element that is not a LogicalPrinter makes
      // Cast throw, and that exception is not caught here.
      List<LogicalPrinter> printers = (uiValue as IEnumerable)?.Cast<LogicalPrinter>()?.ToList();
      if (printers == null)
      {
        Log.LogWarning("MsteToUi(): Received value is not an array of Logical Printers elements");
        return null;
      }

      DeviceSettingsValues currentDeviceSettings = new DeviceSettingsValues();
      // All printers in the list are emitted, not just four, each keyed by its 1-based position.
      for (int i = 0; i < printers.Count; i++)
      {
        // A null printer produces a null sub-map, which is still stored under its key.
        DeviceSettingsValues printerDesc = LogicalPrintersSettingsToDeviceSettings(printers[i], i + 1);
        currentDeviceSettings.Add(CreateProperyIdentifier(i + 1), printerDesc);
      }

      return currentDeviceSettings;
    }

    /// <summary>
    /// Fields whose keys are absent keep the new object's defaults, and values that are not strings
    /// become null through the as-cast.
    /// </summary>
    private LogicalPrinter CreateLogicalPrinterSettings(DeviceSettingsValues printerValues, int printerNumber)
    {
      if (printerValues == null)
      {
        Log.LogWarning($"CreateLogicalPrinterSettings(): Received empty recipient {printerValues} settings");
        return null;
      }

      LogicalPrinter ret = new LogicalPrinter();
      if (printerValues.ContainsKey(CreateLogicalPrinterIdentifier(1, printerNumber)))
        ret.Port = printerValues[CreateLogicalPrinterIdentifier(1, printerNumber)] as string;

      if (printerValues.ContainsKey(CreateLogicalPrinterIdentifier(2, printerNumber)))
        ret.BidirectionalPrinting = printerValues[CreateLogicalPrinterIdentifier(2, printerNumber)] as string;

      if (printerValues.ContainsKey(CreateLogicalPrinterIdentifier(3, printerNumber)))
        ret.StartJobString = printerValues[CreateLogicalPrinterIdentifier(3, printerNumber)] as string;

      if (printerValues.ContainsKey(CreateLogicalPrinterIdentifier(4, printerNumber)))
        ret.EndJobString = printerValues[CreateLogicalPrinterIdentifier(4, printerNumber)] as string;

      return ret;
    }

    /// <summary>
    /// All four fields are written even when they are null, so each printer's sub-map always has
    /// four keys.
    /// </summary>
    private DeviceSettingsValues LogicalPrintersSettingsToDeviceSettings(LogicalPrinter logicalPrinter, int printerNumber)
    {
      if (logicalPrinter == null)
      {
        Log.LogWarning($"LogicalPrintersSettingsToDeviceSettings(): Received empty logical printer settings {printerNumber} settings");
        return null;
      }

      DeviceSettingsValues ret = new DeviceSettingsValues();
      ret.Add(CreateLogicalPrinterIdentifier(1, printerNumber), logicalPrinter.Port);
      ret.Add(CreateLogicalPrinterIdentifier(2, printerNumber), logicalPrinter.BidirectionalPrinting);
      ret.Add(CreateLogicalPrinterIdentifier(3, printerNumber), logicalPrinter.StartJobString);
      ret.Add(CreateLogicalPrinterIdentifier(4, printerNumber), logicalPrinter.EndJobString);
      return ret;
    }

    private int CreateProperyIdentifier(int idx)
    {
      // Printer-level key, e.g. idx 2 gives 1006102.
      return 1006100 + idx;
    }

    private int CreateLogicalPrinterIdentifier(int itemIdx, int idx)
    {
      // itemIdx 1 to 4 selects the field (port, bidirectional, start job, end job) and idx selects
      // the printer, e.g. field 3 of printer 2 gives 10061000 + 300 + 2 = 10061302.
      return 10061000 + itemIdx * 100 + idx;
    }
  }
}
