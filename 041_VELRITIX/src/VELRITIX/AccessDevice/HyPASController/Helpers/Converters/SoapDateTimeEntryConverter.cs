/*
 * Converts between DateTime and the SOAP DATE_TIME_ENTRY, which counts years from 1900 and months
 * from 0.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;

namespace VELRITIX.AccessDevice.HyPASController.Helpers.Converters;

internal sealed class SoapDateTimeEntryConverter
{
    public const int DeltaForYear = 1900;

    public const int DeltaForMonth = 1;

    public DateTime Convert(DATE_TIME_ENTRY entry)
    {
        // Year 100 and month 0 become 2000 and January.
        var date = new DateTime(entry.year + DeltaForYear, entry.month + DeltaForMonth,
            entry.day,
            entry.hour, entry.minute, entry.second, DateTimeKind.Utc);
        // time_zone is signed hhmm: 930 gives 9:30 and -530 gives -5:30, and subtracting it turns
        // the entry's clock time into UTC.
        var timeZone = new TimeSpan(entry.time_zone / 100, entry.time_zone % 100, 0);
        return date.Subtract(timeZone).ToLocalTime();
    }

    public DATE_TIME_ENTRY Convert(DateTime dateTime)
    {
        // Copies the fields as given, with no zone shift and no time_zone set.
        return new()
        {
            year = dateTime.Year - DeltaForYear,
            month = dateTime.Month - DeltaForMonth,
            day = dateTime.Day,
            hour = dateTime.Hour,
            minute = dateTime.Minute,
            second = dateTime.Second,
            yday = dateTime.Day,
            wday = (int) dateTime.DayOfWeek
        };
    }
}
