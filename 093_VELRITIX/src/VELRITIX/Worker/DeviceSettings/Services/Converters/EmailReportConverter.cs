/*
 * Translates email report settings in both directions between the device's array of three
 * ReportEmailSetting records and the nested key/value form the UI uses. MsteToUi maps record
 * positions 0, 1 and 2 to slots 1, 2 and 3. It nests each slot's eleven fields under keys built
 * from property ids 31300 to 31310. UiToMste reverses this after deserializing the UI JSON, and
 * rejects the whole value if any slot is missing or cannot be converted. Flag objects (event
 * items, scheduled items, months) travel as lists of fixed English labels, and numbers are parsed
 * with fallbacks. Outer and inner keys are computed by two different helpers, which must stay the
 * same on both sides.
 */
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.Worker.DeviceSettings.Services.Converters;

public class EmailReportConverter : ConverterInfo
{
    private static readonly ILogger<EmailReportConverter> _logger = Logger.Create<EmailReportConverter>();

    /// <summary>
    /// Labels exchanged with the UI for each event-report flag. The same constant is used in both
    /// directions, so changing one text changes both what the UI must send and what it will
    /// receive.
    /// </summary>
    private const string ADD_PAPER = "Add paper";
    private const string ADD_TONER = "Add toner";
    private const string COVER_OPEN = "Cover open";
    private const string PAPER_JAM = "Paper jam";
    private const string LOW_TONER = "Low toner";
    private const string WASTE_TONER_ALMOST_FULL = "Almost full waste toner box";
    private const string WASTE_TONER_FULL = "Full waste toner box";
    private const string ALL_OTHER_ERRORS = "All other errors";
    private const string NOTIFY_SANITIZATION_STARTS = "Notify when sanitization starts";
    private const string SYSLOG_RECORDS_KEPT = "Syslog records kept alert";
    private const string MAINTENANCE_TIME = "Time for maintenance";
    private const string MAINTENANCE_TIME_SOON = "Time for maintenance soon";
    private const string NOTIFY_MALICIOUS_PROGRAM_DETECTED = "Notify when malicious program is detected";

    /// <summary>
    /// Expects an enumerable of ReportEmailSetting with at least three elements, in the order
    /// warning, caution, standard. Cast throws when ToList meets an element of another type, and a
    /// value that is not enumerable gives null.
    /// </summary>
    public override object MsteToUi(object msteValue, byte spType)
    {
        var reportEmailSettings = (msteValue as System.Collections.IEnumerable)?.Cast<ReportEmailSetting>().ToList();
        if (reportEmailSettings == null)
        {
            _logger.LogWarning("MsteToUi(): Received value is not an array of Email Report elements");
            return null;
        }

        var warningEmailReport = MsteReportMailToUiReportMail(reportEmailSettings[0], 1);
        var cautionEmailReport = MsteReportMailToUiReportMail(reportEmailSettings[1], 2);
        var standardEmailReport = MsteReportMailToUiReportMail(reportEmailSettings[2], 3);

        // Outer keys are id*1000+slot, so slot 2 becomes 31300*1000+2 = 31300002. Each value is
        // that slot's nested map, or null if the record was null.
        var deviceSettingsValues = new DeviceSettingsValues
        {
            { ConvertPropertyIdToRegisterId(31300, 1), warningEmailReport },
            { ConvertPropertyIdToRegisterId(31300, 2), cautionEmailReport },
            { ConvertPropertyIdToRegisterId(31300, 3), standardEmailReport }
        };

        return deviceSettingsValues;
    }

    /// <summary>
    /// Accepts anything whose ToString is DeviceSettingsValues JSON. On success it returns three
    /// ReportEmailSetting records in slot order 1, 2, 3, the layout MsteToUi reads. On any failure
    /// it logs and returns null rather than a partial array. A null input throws inside the try on
    /// ToString and so also ends in null.
    /// </summary>
    public override object UiToMste(object uiValue)
    {
        try
        {
            uiValue = JsonConvert.DeserializeObject<DeviceSettingsValues>(uiValue.ToString());
        }
        catch
        {
            _logger.LogWarning("UiToMste(): uiValue is not valid");
            return null;
        }

        // Catches the JSON literal null, which deserializes without throwing but yields no object.
        if (uiValue is not DeviceSettingsValues values)
        {
            _logger.LogWarning("UiToMste(): Received value is not complex property");
            return null;
        }

        var report1DetectorKey = ConvertPropertyIdToRegisterId(31300, 1);
        if (!values.ContainsKey(report1DetectorKey))
        {
            _logger.LogWarning("UiToMste(): Received value doesn't contain recipient 1 property");
            return null;
        }

        // Each slot value must itself be a DeviceSettingsValues; a slot of any other shape stops
        // the whole conversion.
        if (values[report1DetectorKey] is not DeviceSettingsValues report1Values)
        {
            _logger.LogWarning("UiToMste(): Received recipient 1 is not a complex property");
            return null;
        }

        // The slot index is passed on so inner keys get the same suffix MsteToUi used; for
        // example, the subject of slot 1 is looked up at 31301*100+1 = 3130101.
        var report1 = UiReportMailValueToMsteReportMailValue(report1Values, 1);
        if (report1 == null)
        {
            _logger.LogWarning("UiToMste(): Unable to create report mail 1 object");
            return null;
        }

        var report2DetectorKey = ConvertPropertyIdToRegisterId(31300, 2);
        if (!values.ContainsKey(report2DetectorKey))
        {
            _logger.LogWarning("UiToMste(): Received value doesn't contain email report 2 property");
            return null;
        }

        if (values[report2DetectorKey] is not DeviceSettingsValues report2Values)
        {
            _logger.LogWarning("UiToMste(): Received recipient 1 is not a complex property");
            return null;
        }

        var report2 = UiReportMailValueToMsteReportMailValue(report2Values, 2);
        if (report2 == null)
        {
            _logger.LogWarning("UiToMste(): Unable to create report mail 2 object");
            return null;
        }

        var report3DetectorKey = ConvertPropertyIdToRegisterId(31300, 3);
        if (!values.ContainsKey(report3DetectorKey))
        {
            _logger.LogWarning("UiToMste(): Received value doesn't contain email report 3 property");
            return null;
        }

        if (values[report3DetectorKey] is not DeviceSettingsValues report3Values)
        {
            _logger.LogWarning("UiToMste(): Received email report 3 is not a complex property");
            return null;
        }

        var report3 = UiReportMailValueToMsteReportMailValue(report3Values, 3);
        if (report3 == null)
        {
            _logger.LogWarning("UiToMste(): Unable to create report mail 3 object");
            return null;
        }

        return new[] { report1, report2, report3 };
    }

    /// <summary>
    /// Builds one record from a slot's nested map. Each field is set only when its key is present,
    /// so an absent key leaves that field as new ReportEmailSetting() made it.
    /// </summary>
    private ReportEmailSetting UiReportMailValueToMsteReportMailValue(DeviceSettingsValues reportValues,
        int registerId)
    {
        if (reportValues == null)
        {
            _logger.LogWarning(
                $"DeviceSettingsValuesToEmailReportSetting(): Received empty {reportValues} settings");
            return null;
        }

        var value = new ReportEmailSetting();
        // Recipient and subject use an as cast, so a non-string value becomes null instead of
        // failing.
        if (reportValues.ContainsKey(ConvertPropertyIdToItemRegisterId(31300, registerId)))
        {
            value.RecipientEmailAddress =
                reportValues[ConvertPropertyIdToItemRegisterId(31300, registerId)] as string;
        }

        if (reportValues.ContainsKey(ConvertPropertyIdToItemRegisterId(31301, registerId)))
        {
            value.Subject = reportValues[ConvertPropertyIdToItemRegisterId(31301, registerId)] as string;
        }

        if (reportValues.ContainsKey(ConvertPropertyIdToItemRegisterId(31302, registerId)))
        {
            var value1 = reportValues[ConvertPropertyIdToItemRegisterId(31302, registerId)];
            value.EventReportItems = ConvertStringJsonArrayToEventReportItem(value1);
        }

        // The value is turned into a string before parsing, so numeric and string forms both work.
        // Missing or unparsable text falls back to 1.
        if (reportValues.ContainsKey(ConvertPropertyIdToItemRegisterId(31303, registerId)))
        {
            string enumValue =
                reportValues[ConvertPropertyIdToItemRegisterId(31303, registerId)]?.ToString();
            value.EventReportInterval = ConvertStringToUint(1, enumValue);
        }

        if (reportValues.ContainsKey(ConvertPropertyIdToItemRegisterId(31304, registerId)))
        {
            var value1 = reportValues[ConvertPropertyIdToItemRegisterId(31304, registerId)];
            value.ScheduledReportItems = ConvertStringJsonArrayToScheduledReportItem(value1);
        }

        // An empty string becomes "None". A non-string value becomes null through the as cast and
        // stays null.
        if (reportValues.ContainsKey(ConvertPropertyIdToItemRegisterId(31305, registerId)))
        {
            string enumValue =
                reportValues[ConvertPropertyIdToItemRegisterId(31305, registerId)] as string;
            enumValue = enumValue != "" ? enumValue : "None";
            value.ScheduledReportInterval = enumValue;
        }

        if (reportValues.ContainsKey(ConvertPropertyIdToItemRegisterId(31306, registerId)))
        {
            var jsonStringArray = reportValues[ConvertPropertyIdToItemRegisterId(31306, registerId)];
            // A null value here throws, because only the uint fields are guarded by
            // a parse fallback.
            value.ScheduledMonths = ConvertStringJsonArrayToScheduledMonth(jsonStringArray);
        }

        // Uses the same parse-with-fallback as the event interval: "15" gives 15, while "x" or
        // null gives 1.
        if (reportValues.ContainsKey(ConvertPropertyIdToItemRegisterId(31307, registerId)))
        {
            string day = reportValues[ConvertPropertyIdToItemRegisterId(31307, registerId)]?.ToString();
            value.ScheduledDayOfMonth = ConvertStringToUint(1, day);
        }

        if (reportValues.ContainsKey(ConvertPropertyIdToItemRegisterId(31308, registerId)))
        {
            value.ScheduledDayOfWeek =
                reportValues[ConvertPropertyIdToItemRegisterId(31308, registerId)] as string;
        }

        // Only the part before the colon is kept, so "14:30" becomes 14 and the minutes are
        // dropped. An unparsable hour is logged and leaves 0.
        if (reportValues.ContainsKey(ConvertPropertyIdToItemRegisterId(31309, registerId)))
        {
            int hour = 0;
            string hourValue = reportValues[ConvertPropertyIdToItemRegisterId(31309, registerId)] as string;
            string[] splitHourString = hourValue.Split(':');
            try
            {
                hour = int.Parse(splitHourString[0]);
            }
            catch (Exception e)
            {
                _logger.LogError($"Email report time interval error {e}");
            }

            value.ScheduledTime = (uint)hour;
        }

        if (reportValues.ContainsKey(ConvertPropertyIdToItemRegisterId(31310, registerId)))
        {
            string hour = reportValues[ConvertPropertyIdToItemRegisterId(31310, registerId)]?.ToString();
            value.ScheduledEveryHour = ConvertStringToUint(1, hour);
        }

        return value;
    }

    /// <summary>
    /// Produces one slot's nested map with all eleven inner keys present, so a value built here
    /// passes every key check in UiToMste. ScheduledTime is written as "HH:00", which the reverse
    /// parse reads back as the same hour.
    /// </summary>
    private DeviceSettingsValues MsteReportMailToUiReportMail(ReportEmailSetting msteReportMail,
        int registerId)
    {
        if (msteReportMail == null)
        {
            _logger.LogWarning(
                $"EmailReportSettingsValues(): Received empty email report settings {registerId} settings");
            return null;
        }

        var value = new DeviceSettingsValues
        {
            { ConvertPropertyIdToItemRegisterId(31300, registerId), msteReportMail.RecipientEmailAddress },
            { ConvertPropertyIdToItemRegisterId(31301, registerId), msteReportMail.Subject },
            {
                ConvertPropertyIdToItemRegisterId(31302, registerId),
                ConvertEventReportItemToStringJsonArray(msteReportMail.EventReportItems)
            },
            { ConvertPropertyIdToItemRegisterId(31303, registerId), msteReportMail.EventReportInterval },
            {
                ConvertPropertyIdToItemRegisterId(31304, registerId),
                ConvertScheduledReportItemToStringJsonArray(msteReportMail.ScheduledReportItems)
            },
            { ConvertPropertyIdToItemRegisterId(31305, registerId), msteReportMail.ScheduledReportInterval },
            {
                ConvertPropertyIdToItemRegisterId(31306, registerId),
                ConvertScheduledMonthToStringJsonArray(msteReportMail.ScheduledMonths)
            },
            { ConvertPropertyIdToItemRegisterId(31307, registerId), msteReportMail.ScheduledDayOfMonth },
            { ConvertPropertyIdToItemRegisterId(31308, registerId), msteReportMail.ScheduledDayOfWeek },
            {
                ConvertPropertyIdToItemRegisterId(31309, registerId),
                ConvertUintToStringHour(msteReportMail.ScheduledTime)
            },
            { ConvertPropertyIdToItemRegisterId(31310, registerId), msteReportMail.ScheduledEveryHour }
        };

        return value;
    }

    /// <summary>
    /// A flag is true exactly when its label is in the incoming list. Matching is case-sensitive,
    /// and unknown labels are ignored.
    /// </summary>
    private EventReportItems ConvertStringJsonArrayToEventReportItem(object propertyValue)
    {
        string[] reportItems = ToStringArray(propertyValue);
        var value = new EventReportItems
        {
            AddPaper = reportItems.Contains(ADD_PAPER),
            AddToner = reportItems.Contains(ADD_TONER),
            CoverOpen = reportItems.Contains(COVER_OPEN),
            PaperJam = reportItems.Contains(PAPER_JAM),
            LowToner = reportItems.Contains(LOW_TONER),
            AlmostFullWasteTonerBox = reportItems.Contains(WASTE_TONER_ALMOST_FULL),
            FullWasteTonerBox = reportItems.Contains(WASTE_TONER_FULL),
            AllOtherErrors = reportItems.Contains(ALL_OTHER_ERRORS),
            NotifyWhenSanitizationStarts = reportItems.Contains(NOTIFY_SANITIZATION_STARTS),
            SyslogRecordsKeptAlert = reportItems.Contains(SYSLOG_RECORDS_KEPT),
            MaintenanceTime = reportItems.Contains(MAINTENANCE_TIME),
            MaintenanceTimeSoon = reportItems.Contains(MAINTENANCE_TIME_SOON),
            DetectUnknownProgTamper = reportItems.Contains(NOTIFY_MALICIOUS_PROGRAM_DETECTED)
        };

        return value;
    }

    /// <summary>
    /// Emits labels in this fixed order whatever order the UI sent, so a round trip normalizes
    /// ordering. Any flag not equal to true is left out.
    /// </summary>
    private List<string> ConvertEventReportItemToStringJsonArray(EventReportItems msteEnumValue)
    {
        var jsonStringList = new List<string>();

        if (msteEnumValue.AddPaper is true)
        {
            jsonStringList.Add(ADD_PAPER);
        }

        if (msteEnumValue.AddToner is true)
        {
            jsonStringList.Add(ADD_TONER);
        }

        if (msteEnumValue.CoverOpen is true)
        {
            jsonStringList.Add(COVER_OPEN);
        }

        if (msteEnumValue.PaperJam is true)
        {
            jsonStringList.Add(PAPER_JAM);
        }

        if (msteEnumValue.LowToner is true)
        {
            jsonStringList.Add(LOW_TONER);
        }

        if (msteEnumValue.AlmostFullWasteTonerBox is true)
        {
            jsonStringList.Add(WASTE_TONER_ALMOST_FULL);
        }

        if (msteEnumValue.FullWasteTonerBox is true)
        {
            jsonStringList.Add(WASTE_TONER_FULL);
        }

        if (msteEnumValue.AllOtherErrors is true)
        {
            jsonStringList.Add(ALL_OTHER_ERRORS);
        }

        if (msteEnumValue.NotifyWhenSanitizationStarts is true)
        {
            jsonStringList.Add(NOTIFY_SANITIZATION_STARTS);
        }

        if (msteEnumValue.SyslogRecordsKeptAlert is true)
        {
            jsonStringList.Add(SYSLOG_RECORDS_KEPT);
        }
        
        if (msteEnumValue.MaintenanceTime is true)
        {
            jsonStringList.Add(MAINTENANCE_TIME);
        }   

        if (msteEnumValue.MaintenanceTimeSoon is true)
        {
            jsonStringList.Add(MAINTENANCE_TIME_SOON);
        }

        if (msteEnumValue.DetectUnknownProgTamper is true)
        {
            jsonStringList.Add(NOTIFY_MALICIOUS_PROGRAM_DETECTED);
        }

        return jsonStringList;
    }

    /// <summary>
    /// Only the "Counter status" label is recognized; every other label is ignored.
    /// </summary>
    private ScheduledReportItems ConvertStringJsonArrayToScheduledReportItem(object propertyValue)
    {
        string[] reportItems = ToStringArray(propertyValue);
        var value = new ScheduledReportItems
        {
            CounterStatus = reportItems.Contains("Counter status") ? true : false
        };

        return value;
    }

    private List<string> ConvertScheduledReportItemToStringJsonArray(ScheduledReportItems msteEnumValue)
    {
        var jsonStringList = new List<string>();

        if (msteEnumValue.CounterStatus is true)
        {
            jsonStringList.Add("Counter status");
        }

        return jsonStringList;
    }

    /// <summary>
    /// Months follow the same rule as event flags, with English month names as labels.
    /// </summary>
    private ScheduledMonths ConvertStringJsonArrayToScheduledMonth(object propertyValue)
    {
        var value = new ScheduledMonths();
        var items = ToStringArray(propertyValue);
        value.January = items.Contains("January") ? true : false;
        value.February = items.Contains("February") ? true : false;
        value.March = items.Contains("March") ? true : false;
        value.April = items.Contains("April") ? true : false;
        value.May = items.Contains("May") ? true : false;
        value.June = items.Contains("June") ? true : false;
        value.July = items.Contains("July") ? true : false;
        value.August = items.Contains("August") ? true : false;
        value.September = items.Contains("September") ? true : false;
        value.October = items.Contains("October") ? true : false;
        value.November = items.Contains("November") ? true : false;
        value.December = items.Contains("December") ? true : false;

        return value;
    }

    /// <summary>
    /// A JSON array in the UI value arrives as a list of strings; JSON array text is parsed.
    /// </summary>
    private static string[] ToStringArray(object propertyValue) =>
        propertyValue is List<string> list ? list.ToArray() : JsonConvert.DeserializeObject<string[]>(propertyValue.ToString());

    /// <summary>
    /// Lists selected months in calendar order.
    /// </summary>
    private List<string> ConvertScheduledMonthToStringJsonArray(ScheduledMonths msteEnumValue)
    {
        var value = new List<string>();
        if (msteEnumValue.January is true)
        {
            value.Add("January");
        }

        if (msteEnumValue.February is true)
        {
            value.Add("February");
        }

        if (msteEnumValue.March is true)
        {
            value.Add("March");
        }

        if (msteEnumValue.April is true)
        {
            value.Add("April");
        }

        if (msteEnumValue.May is true)
        {
            value.Add("May");
        }

        if (msteEnumValue.June is true)
        {
            value.Add("June");
        }

        if (msteEnumValue.July is true)
        {
            value.Add("July");
        }

        if (msteEnumValue.August is true)
        {
            value.Add("August");
        }

        if (msteEnumValue.September is true)
        {
            value.Add("September");
        }

        if (msteEnumValue.October is true)
        {
            value.Add("October");
        }

        if (msteEnumValue.November is true)
        {
            value.Add("November");
        }

        if (msteEnumValue.December is true)
        {
            value.Add("December");
        }

        return value;
    }

    /// <summary>
    /// The first argument is the fallback returned when parsing fails. uint.Parse throws on null,
    /// negative or non-numeric text, so each of these yields the fallback, and every caller here
    /// passes 1.
    /// </summary>
    private uint ConvertStringToUint(uint value, string day)
    {
        try
        {
            value = uint.Parse(day);
        }
        catch (Exception e)
        {
            _logger.LogError($"Email report cannot convert value to uint {e}");
        }

        return value;
    }

    /// <summary>
    /// Pads to two digits, so 9 becomes "09:00". Null becomes an empty string, which the reverse
    /// parse logs and reads as hour 0.
    /// </summary>
    private string ConvertUintToStringHour(uint? value)
    {
        if (value != null)
        {
            return value.Value.ToString("00") + ":00";
        }

        return string.Empty;
    }

    /// <summary>
    /// Outer slot key: property 31300 with slot 3 gives 31300003.
    /// </summary>
    private int ConvertPropertyIdToRegisterId(int id, int registerId) => id * 1000 + registerId;

    /// <summary>
    /// Inner field key: property id times 100 plus the slot, so 31310 with slot 3 gives 3131003.
    /// The scale differs from the outer key's, so inner keys have seven digits and outer keys
    /// eight.
    /// </summary>
    private int ConvertPropertyIdToItemRegisterId(int id, int registerId) => id * 100 + registerId;
}
