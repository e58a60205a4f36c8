/*
 * Converts a nullable DateTime to and from the device's date entry, whose month counts from 0 and
 * whose year counts from 1900.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;

namespace VELRITIX.AccessDevice.OptionalFunctionsController.Soap.Mapper
{
    internal sealed class DateTimeEntryMapper: MapperBase<DateTime?, DATE_TIME_ENTRY>
    {
        public const int YearDelta = 1900;
        public const int MonthDelta = 1;

        protected override void InitMapping()
        {
        }

        /// <summary>
        /// A null input yields null; otherwise every field is filled, so for example year 2000 and
        /// March become year 100 and month 2.
        /// </summary>
        public override DATE_TIME_ENTRY ToSoapData(DateTime? data)
        {
            DATE_TIME_ENTRY dateTimeEntry = null;
            if (data.HasValue == true)
            {
                dateTimeEntry = new DATE_TIME_ENTRY();
                dateTimeEntry.second = data.Value.Second;
                dateTimeEntry.minute = data.Value.Minute;
                dateTimeEntry.hour = data.Value.Hour;
                dateTimeEntry.day = data.Value.Day;
                dateTimeEntry.month = data.Value.Month - MonthDelta; // 0~11で指定
                dateTimeEntry.year = data.Value.Year - YearDelta;
                dateTimeEntry.wday = (int)data.Value.DayOfWeek;
                dateTimeEntry.yday = data.Value.DayOfYear;
                // time_zone receives the DateTimeKind number (Unspecified 0, Utc 1, Local 2), not
                // an offset.
                dateTimeEntry.time_zone = (int)data.Value.Kind;
            }

            return dateTimeEntry;
        }

        /// <summary>
        /// Only the six clock fields are reversed; wday, yday and time_zone are ignored, and Kind
        /// is always Unspecified. Out-of-range fields make the DateTime constructor throw.
        /// </summary>
        public override DateTime? ToDataObject(DATE_TIME_ENTRY soap)
        {
            // Month 0-11, Year from 1900
            return new DateTime(soap.year + YearDelta, soap.month + MonthDelta, soap.day, soap.hour, soap.minute, soap.second, DateTimeKind.Unspecified);
        }
    }
}
