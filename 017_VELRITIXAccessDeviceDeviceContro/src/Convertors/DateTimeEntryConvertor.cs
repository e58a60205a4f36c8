/*
 * Translates date-time values between the service's DATE_TIME_ENTRY and the application's
 * DateTimeEntry, shifting only the year and month and copying every other field as is. The service
 * counts years from 1900 and months from zero, so ToApplication adds the deltas and ToService
 * subtracts them; for example, service month 0 becomes month 1 and service year 0 becomes 1900.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    public sealed class DateTimeEntryConvertor
    {
        public const int YearDelta = 1900;
        public const int MonthDelta = 1;

        private static DateTimeEntryConvertor convertor;
        
        public static DateTimeEntryConvertor Convertor
        {
            get
            {
                // Created on the first read and returned on every later read.
                return convertor ?? (convertor = new DateTimeEntryConvertor());
            }
        }

        public DateTimeEntry ToApplication(DATE_TIME_ENTRY entry)
        {
            return new DateTimeEntry(entry.year + YearDelta, entry.month + MonthDelta, entry.day, 
                entry.hour, entry.minute, entry.second, entry.yday, entry.wday, entry.is_dst, entry.time_zone);
        }

        public DATE_TIME_ENTRY ToService(DateTimeEntry entry)
        {
            return new DATE_TIME_ENTRY()
            {
                year = entry.Year - YearDelta,
                month = entry.Month - MonthDelta,
                day = entry.Day,
                hour = entry.Hour,
                minute = entry.Minute,
                second = entry.Second,
                yday = entry.Yday,
                wday = entry.Wday,
                is_dst = entry.IsDst,
                time_zone = entry.TimeZone
            };
        }
    }
}
