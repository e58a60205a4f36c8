/*
 * Holds a calendar date and time as separate integer fields, including day of week, day of year, a
 * daylight-saving flag and a time zone value, and converts it to a DateTime on demand. The
 * constructors and both SetDateTimeEntry overloads fill the date fields, while IsDst and TimeZone
 * are set only by the ten-argument constructor or their own setters. Init registers all ten fields
 * in savePropertiesNames.
 */
using System;
using OBROVIK.Utility.DomainModel.Types;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// Represents date time in specific format
    /// </summary>
    public sealed class DateTimeEntry : BaseDeviceControllerType
    {
        /// <summary>
        /// The fields accept any int and nothing here checks ranges, so an invalid combination only
        /// shows up when the DateTime property is read.
        /// </summary>
        private int second;
        private int minute;
        private int hour;
        private int day;
        private int month;
        private int year;
        private int wday;
        private int yday;
        private int isDst;
        private int timeZone;

        /// <summary>
        /// Gets ot sets Second
        /// </summary>
        public int Second
        {
            get { return second; }
            set { second = value; }
        }

        /// <summary>
        /// Gets ot sets Minute
        /// </summary>
        public int Minute
        {
            get { return minute; }
            set { minute = value; }
        }

        /// <summary>
        ///  Gets ot sets Hour
        /// </summary>
        public int Hour
        {
            get { return hour; }
            set { hour = value; }
        }

        /// <summary>
        /// Gets ot sets Day
        /// </summary>
        public int Day
        {
            get { return day; }
            set { day = value; }
        }

        /// <summary>
        /// Gets ot sets Month
        /// </summary>
        public int Month
        {
            get { return month; }
            set { month = value; }
        }

        /// <summary>
        /// Gets ot sets Year
        /// </summary>
        public int Year
        {
            get { return year; }
            set { year = value; }
        }

        /// <summary>
        /// Gets ot sets Wday
        /// </summary>
        public int Wday
        {
            get { return wday; }
            set { wday = value; }
        }

        /// <summary>
        /// Gets ot sets Yday
        /// </summary>
        public int Yday
        {
            get { return yday; }
            set { yday = value; }
        }

        /// <summary>
        /// Gets ot sets IsDst
        /// </summary>
        public int IsDst
        {
            get { return isDst; }
            set { isDst = value; }
        }

        /// <summary>
        /// Gets ot sets TimeZone
        /// </summary>
        public int TimeZone
        {
            get { return timeZone; }
            set { timeZone = value; }
        }

        /// <summary>
        /// Builds a new DateTime from the six date and time fields only, so Wday, Yday, IsDst and
        /// TimeZone play no part. The result has DateTimeKind.Unspecified. An out-of-range
        /// combination, such as Month 2 with Day 30, makes the DateTime constructor throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public DateTime DateTime { get { return new DateTime(Year, Month, Day, Hour, Minute, Second); } }

        /// <summary>
        /// Fills the entry from the local clock. Yday comes from DayOfYear (1 to 366), Wday comes
        /// from DayOfWeek (Sunday 0 to Saturday 6), and IsDst and TimeZone are set to 0.
        /// DateTime.Now is read once per argument.
        /// </summary>
        public DateTimeEntry()
            : this(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second, DateTime.Now.DayOfYear, (int)DateTime.Now.DayOfWeek, 0, 0)
        {
        }

        /// <summary>
        /// The parameter order puts yday before wday, the reverse of the field and property order.
        /// </summary>
        public DateTimeEntry(int year, int month, int day, int hour, int minute, int second, int yday, int wday, int isDst, int timeZone)
        {
            SetDateTimeEntry(year, month, day, hour, minute, second, yday, wday);
            IsDst = isDst;
            TimeZone = timeZone;
        }

        /// <summary>
        /// Leaves IsDst and TimeZone untouched, so a reused entry keeps its earlier values for
        /// them.
        /// </summary>
        public void SetDateTimeEntry(int year, int month, int day, int hour, int minute, int second, int yday, int wday)
        {
            Year = year;
            Month = month;
            Day = day;
            Hour = hour;
            Minute = minute;
            Second = second;
            Yday = yday;
            Wday = wday;
        }

        /// <summary>
        /// Uses the same day-of-year and day-of-week mapping as the parameterless constructor. The
        /// Kind of dateTime is not stored.
        /// </summary>
        public void SetDateTimeEntry(DateTime dateTime)
        {
            SetDateTimeEntry(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second,
                dateTime.DayOfYear, (int)dateTime.DayOfWeek);
        }

        protected override void Init()
        {
            savePropertiesNames.AddRange(new string[] { "Second", "Minute", "Hour", "Day", "Month", "Year", "Wday", "Yday", "IsDst", "TimeZone" });
        }
    }
}
