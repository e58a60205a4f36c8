using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration;

namespace OBROVIK.Utility.Common.Extensions
{
    /// <summary>
    /// Date and time conversions for the cloud interfaces.
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The date and time in separate fields: calendar year, month 1-12, day of week 0-6 from
        /// Sunday, day of year from 1, 1 when daylight saving time is in force, and the offset from
        /// UTC written as hours and minutes (+09:30 gives 930, -05:00 gives -500) like the device
        /// time zone of the registration.
        /// </summary>
        public static DateTimeInfo ToDateTimeInfo(this DateTime value)
        {
            var offset = value.Kind == DateTimeKind.Utc ? TimeSpan.Zero : TimeZoneInfo.Local.GetUtcOffset(value);
            var isDst = value.Kind != DateTimeKind.Utc && TimeZoneInfo.Local.IsDaylightSavingTime(value);

            return new DateTimeInfo
            {
                Second = value.Second,
                Minute = value.Minute,
                Hour = value.Hour,
                Day = value.Day,
                Month = value.Month,
                Year = value.Year,
                WDay = (int)value.DayOfWeek,
                YDay = value.DayOfYear,
                Is_DST = isDst ? 1 : 0,
                TimeZone = offset.Hours * 100 + offset.Minutes
            };
        }
    }
}
