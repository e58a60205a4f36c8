/*
 * Holds one day's on and off timer settings and compares them. Equals is one-sided: a null day or
 * time on the argument matches anything, but a null on this object does not, so a.Equals(b) and
 * b.Equals(a) can differ. Enabled flags are compared with null counted as false. Times are parsed
 * before comparing, so the two strings need not be written identically.
 */
using System;
using System.Globalization;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public sealed class EnergySavingTimer : BaseDeviceControllerType
    {
        /// <summary>
        /// "H" accepts one or two hour digits, so "7:05" and "07:05" parse to the same value and
        /// compare equal.
        /// </summary>
        private readonly string format = "H:mm";

        private string _dayOfTheWeek;
        private bool? _onTimerEnabled;
        private string _onTimerTime;

        private bool? _offTimerEnabled;
        private string _offTimerTime;

        public string DayOfTheWeek
        {
            get { return _dayOfTheWeek; }
            set { _dayOfTheWeek = value; }
        }

        public bool? OnTimerEnabled
        {
            get { return _onTimerEnabled; }
            set { _onTimerEnabled = value; }
        }

        public string OnTimerTime
        {
            get { return _onTimerTime; }
            set { _onTimerTime = value; }
        }

        public bool? OffTimerEnabled
        {
            get { return _offTimerEnabled; }
            set { _offTimerEnabled = value; }
        }

        public string OffTimerTime
        {
            get { return _offTimerTime; }
            set { _offTimerTime = value; }
        }

        public override bool Equals(object obj)
        {
            var isEqual = false;

            if (obj is EnergySavingTimer)
            {
                EnergySavingTimer other = (EnergySavingTimer)obj;

                // Example: with the argument's OnTimerTime null, the time check is skipped. With
                // "7:05" on the argument and "07:05" here, the check passes after parsing.
                isEqual = ((other.DayOfTheWeek == null || other.DayOfTheWeek == this.DayOfTheWeek) &&
                           (IsTrue(other.OnTimerEnabled) == IsTrue(this.OnTimerEnabled)) &&
                           (other.OnTimerTime == null || AreDateTimesEquals(other.OnTimerTime, this.OnTimerTime)) &&
                           (IsTrue(other.OffTimerEnabled) == IsTrue(this.OffTimerEnabled)) &&
                           (other.OffTimerTime == null || AreDateTimesEquals(other.OffTimerTime, this.OffTimerTime)));
            }

            return isEqual;
        }

        /// <summary>
        /// The format has no date part, so both strings parse with the same date and only hour and
        /// minute decide. Any exception, such as a null string or text not in H:mm form, gives
        /// false. Example: the argument's "7:05" against this object's null returns false.
        /// </summary>
        private bool AreDateTimesEquals(string dt1, string dt2)
        {
            try
            {
                DateTime dateTime1 = DateTime.ParseExact(dt1, format, new CultureInfo("en"));
                DateTime dateTime2 = DateTime.ParseExact(dt2, format, new CultureInfo("en"));

                return dateTime1.Equals(dateTime2);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Maps null to false, so a missing flag equals an explicit false.
        /// </summary>
        private bool IsTrue(bool? param)
        {
            return param.HasValue ? param.Value : false;
        }

        protected override void Init()
        {
            savePropertiesNames.Add("DayOfTheWeek");
            savePropertiesNames.Add("OnTimerEnabled");
            savePropertiesNames.Add("OnTimerTime");
            savePropertiesNames.Add("OffTimerEnabled");
            savePropertiesNames.Add("OffTimerTime");
        }

    }
}
