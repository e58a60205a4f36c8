/*
 * Converts a single maintenance-mail schedule between the device object and the UI's settings map.
 * MsteToUi flattens the schedule into six keyed values using slot 1: the interval, the month
 * names, the day of month, the day of week, an "HH:00" time and the every-hour count. It then
 * wraps them under the bare interval id. UiToMste parses JSON back into a map and rebuilds the
 * schedule from whichever slot-1 keys are present. Both directions go through CreateIdentifier, so
 * the slot each one passes must match for a round trip to find its keys.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.Worker.DeviceSettings.Services.Converters
{
  public class MaintenanceReportIntervalConverter : ConverterInfo
  {
    private static readonly ILogger Log =
     Logger.Create<MaintenanceReportIntervalConverter>();

    public override object MsteToUi(object msteValue, byte spType)
    {
      // The type pattern also rejects null, so a null input logs a warning and returns null.
      if (!(msteValue is MaintenanceMailSendingIntervalSetting maintenanceMailArrayIntervalsSettings))
      {
        Log.LogWarning("MsteToUi(): Received value is not an array of Maintenance Mail Sending Interval elements");
        return null;
      }

      DeviceSettingsValues reportIntervalWeek = MaintenanceReportIntervalToDeviceSettings(maintenanceMailArrayIntervalsSettings, 1);
      DeviceSettingsValues retHash = new DeviceSettingsValues();
      // The outer key is the bare id 31553 (idx 0), while the inner keys carry the slot, e.g.
      // 3155301 for slot 1.
      retHash.Add(CreateIdentifier(31553), reportIntervalWeek);

      return retHash;
    }

    public override object UiToMste(object uiValue)
    {
      try
      {
        // A null input makes ToString throw inside the try, so it ends here with null, the same as
        // invalid JSON.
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

      // Slot 1 must match the slot MsteToUi used to build the inner keys.
      return DeviceSettingsValuesToMaintenanceInterval(uiComplexValues, 1);
    }

    private DeviceSettingsValues MaintenanceReportIntervalToDeviceSettings(MaintenanceMailSendingIntervalSetting maintenanceMailArrayIntervalsSettings, int slot)
    {
      if (maintenanceMailArrayIntervalsSettings == null)
      {
        Log.LogWarning($"MaintenanceReportIntervalToDeviceSettings(): Received empty maintenance interval setting {slot} settings");
        return null;
      }

      // Month names are added in calendar order, only for months flagged true. A null
      // ScheduledMonths or null flags give an empty list, and the key is still written.
      List<string> scheduledMonths = new List<string>();
      if (maintenanceMailArrayIntervalsSettings.ScheduledMonths != null)
      {
        if (maintenanceMailArrayIntervalsSettings.ScheduledMonths.January == true)
        {
          scheduledMonths.Add("January");
        }
        if (maintenanceMailArrayIntervalsSettings.ScheduledMonths.February == true)
        {
          scheduledMonths.Add("February");
        }
        if (maintenanceMailArrayIntervalsSettings.ScheduledMonths.March == true)
        {
          scheduledMonths.Add("March");
        }
        if (maintenanceMailArrayIntervalsSettings.ScheduledMonths.April == true)
        {
          scheduledMonths.Add("April");
        }
        if (maintenanceMailArrayIntervalsSettings.ScheduledMonths.May == true)
        {
          scheduledMonths.Add("May");
        }
        if (maintenanceMailArrayIntervalsSettings.ScheduledMonths.June == true)
        {
          scheduledMonths.Add("June");
        }
        if (maintenanceMailArrayIntervalsSettings.ScheduledMonths.July == true)
        {
          scheduledMonths.Add("July");
        }
        if (maintenanceMailArrayIntervalsSettings.ScheduledMonths.August == true)
        {
          scheduledMonths.Add("August");
        }
        if (maintenanceMailArrayIntervalsSettings.ScheduledMonths.September == true)
        {
          scheduledMonths.Add("September");
        }
        if (maintenanceMailArrayIntervalsSettings.ScheduledMonths.October == true)
        {
          scheduledMonths.Add("October");
        }
        if (maintenanceMailArrayIntervalsSettings.ScheduledMonths.November == true)
        {
          scheduledMonths.Add("November");
        }
        if (maintenanceMailArrayIntervalsSettings.ScheduledMonths.December == true)
        {
          scheduledMonths.Add("December");
        }
      }

      DeviceSettingsValues recipient = new DeviceSettingsValues();
      recipient.Add(CreateIdentifier(31553, slot), maintenanceMailArrayIntervalsSettings.ScheduledReportInterval);
      recipient.Add(CreateIdentifier(31554, slot), scheduledMonths);
      recipient.Add(CreateIdentifier(31555, slot), maintenanceMailArrayIntervalsSettings.ScheduledDayOfMonth);
      recipient.Add(CreateIdentifier(31556, slot), maintenanceMailArrayIntervalsSettings.ScheduledDayOfWeek);
      // The hour becomes text, e.g. 7 gives "07:00", and a null time gives an empty string.
      recipient.Add(CreateIdentifier(31557, slot), SchedulerHour(maintenanceMailArrayIntervalsSettings.ScheduledTime));
      recipient.Add(CreateIdentifier(31558, slot), maintenanceMailArrayIntervalsSettings.ScheduledEveryHour);
      return recipient;
    }

    private MaintenanceMailSendingIntervalSetting DeviceSettingsValuesToMaintenanceInterval(DeviceSettingsValues recip, int slot)
    {
      if (recip == null)
      {
        Log.LogWarning($"DeviceSettingsValuesToMaintenanceInterval(): Received empty {slot} settings");
        return null;
      }

      MaintenanceMailSendingIntervalSetting ret = new MaintenanceMailSendingIntervalSetting();
      // Each field is set only when its key is present; a missing key leaves the new object's
      // default.
      if (recip.ContainsKey(CreateIdentifier(31553, slot)))
        ret.ScheduledReportInterval = recip[CreateIdentifier(31553, slot)] as string;
      if (recip.ContainsKey(CreateIdentifier(31554, slot)))
      {
        // The stored value's text must be a JSON string array. Month names are matched exactly and
        // case-sensitively, so any name that does not match leaves its month false.
        string[] scheduledMonths = JsonConvert.DeserializeObject<string[]>(recip[CreateIdentifier(31554, slot)].ToString());
        ScheduledMonths scheduledMonthsR = new ScheduledMonths();
        scheduledMonthsR.January = Array.Exists(scheduledMonths, element => element == "January") == true ? true : false;
        scheduledMonthsR.February = Array.Exists(scheduledMonths, element => element == "February") == true ? true : false;
        scheduledMonthsR.March = Array.Exists(scheduledMonths, element => element == "March") == true ? true : false;
        scheduledMonthsR.April = Array.Exists(scheduledMonths, element => element == "April") == true ? true : false;
        scheduledMonthsR.May = Array.Exists(scheduledMonths, element => element == "May") == true ? true : false;
        scheduledMonthsR.June = Array.Exists(scheduledMonths, element => element == "June") == true ? true : false;
        scheduledMonthsR.July = Array.Exists(scheduledMonths, element => element == "July") == true ? true : false;
        scheduledMonthsR.August = Array.Exists(scheduledMonths, element => element == "August") == true ? true : false;
        scheduledMonthsR.September = Array.Exists(scheduledMonths, element => element == "September") == true ? true : false;
        scheduledMonthsR.October = Array.Exists(scheduledMonths, element => element == "October") == true ? true : false;
        scheduledMonthsR.November = Array.Exists(scheduledMonths, element => element == "November") == true ? true : false;
        scheduledMonthsR.December = Array.Exists(scheduledMonths, element => element == "December") == true ? true : false;
        ret.ScheduledMonths = scheduledMonthsR;
      }

      if (recip.ContainsKey(CreateIdentifier(31555, slot)))
      {
        object value = recip[CreateIdentifier(31555, slot)];
        uint dayOfMonth = 1;
        // Text that is non-numeric, negative or too large falls back to day 1 and logs an error.
        try { dayOfMonth = uint.Parse(value.ToString()); } catch(Exception e) { Log.LogError($"Report Interval day of the month error {e}"); }        
        ret.ScheduledDayOfMonth = dayOfMonth;
      }

      if (recip.ContainsKey(CreateIdentifier(31556, slot)))
        ret.ScheduledDayOfWeek = recip[CreateIdentifier(31556, slot)] as string;

      if (recip.ContainsKey(CreateIdentifier(31557, slot)))
      {
        // Only the text before the first ':' is parsed, so "07:00" and "7" both give 7. If parsing
        // fails, the hour is 0 and an error is logged.
        string[] value = recip[CreateIdentifier(31557, slot)].ToString().Split(':');
        int hour = 0;
        try { hour = int.Parse(value[0]); } catch (Exception e) { Log.LogError($"Report interval time error {e}"); }        
        ret.ScheduledTime = (uint)hour;
      }

      if (recip.ContainsKey(CreateIdentifier(31558, slot)))
      {
        object value = recip[CreateIdentifier(31558, slot)];
        uint hour = 1;
        // If the every-hour value cannot be parsed as an unsigned integer, it falls back to 1 and
        // an error is logged.
        try { hour = uint.Parse(value.ToString()); } catch (Exception e) { Log.LogError($"Report internal every hour error {e}"); }
        ret.ScheduledEveryHour = hour;
      }

      return ret;
    }

    /// <summary>
    /// Formats the hour with two digits, e.g. 9 gives "09:00" and 14 gives "14:00".
    /// </summary>
    private string SchedulerHour(uint? hourValue)
    {
      if (hourValue.HasValue)
        return hourValue.Value.ToString("00") + ":00";
      return string.Empty;
    }

    /// <summary>
    /// idx 0 returns the id unchanged; otherwise the slot is appended as two digits, e.g. (31557,
    /// 1) gives 3155701.
    /// </summary>
    private int CreateIdentifier(int id, int idx = 0)
    {
      if (idx == 0)
        return id;
      else
        return (id * 100) + idx;
    }
  }
}
