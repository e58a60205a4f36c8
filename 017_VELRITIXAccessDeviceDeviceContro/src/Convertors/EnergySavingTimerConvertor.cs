/*
 * Converts between arrays of ENERGY_SAVING_TIMER_ENTRY device entries and arrays of
 * EnergySavingTimer UI objects, one item per entry. Vo2Ui turns ON/OFF flags into booleans and
 * times into "h:mm" strings. Ui2Vo does the reverse: it parses the day name as a WEEK_TYPE and the
 * times with the "H:mm" format, and marks each field it writes as Specified. Initialize keeps no
 * state, so the two directions are independent. The UI's On timer maps to sleep_out and its Off
 * timer to sleep_in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal sealed class EnergySavingTimerConvertor
        : IPropertyConvertor
    {
        /// <summary>
        /// 時刻のフォーマット
        /// </summary>
        private const string TimeFormat = "H:mm";

        /// <summary>
        /// 初期化を行います
        /// </summary>
        /// <param name="defsettingData">初期データ</param>
        /// <param name="torlelinProperty">関連プロパティ</param>
        public void Initialize(List<XmlNode> defsettingData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
        }

        /// <summary>
        /// ValueObject値からUI設定値に変換
        /// </summary>
        /// <param name="vo">ValueObject値</param>
        /// <returns>UI設定値</returns>
        public object Vo2Ui(object vo)
        {
            // 値が無いときはnullを返却
            if (vo == null)
            {
                return null;
            }

            var voEnum = vo as IEnumerable;

            // 値が無いときはnullを返却
            if (voEnum == null)
            {
                return null;
            }

            var uiList = new List<EnergySavingTimer>();
            // Each element is cast to ENERGY_SAVING_TIMER_ENTRY as it is read. A different element
            // type throws InvalidCastException, and this method does not catch it.
            foreach (ENERGY_SAVING_TIMER_ENTRY voItem in voEnum)
            {
                var uiItem = new EnergySavingTimer();
                uiItem.DayOfTheWeek = voItem.day_of_the_week.ToString();
                // Only ON counts as enabled; the UI's On timer is read from the entry's sleep_out
                // fields.
                uiItem.OnTimerEnabled = (voItem.sleep_out_timer_enable == ON_OFF_TYPE.ON);
                // Only the time of day is kept, with hours unpadded: 07:05 gives "7:05" and 17:30
                // gives "17:30". Both match the H:mm format that Ui2Vo parses back.
                uiItem.OnTimerTime = voItem.sleep_out_timer.TimeOfDay.ToString(@"h\:mm");
                uiItem.OffTimerEnabled = (voItem.sleep_in_timer_enable == ON_OFF_TYPE.ON);
                uiItem.OffTimerTime = voItem.sleep_in_timer.TimeOfDay.ToString(@"h\:mm");

                uiList.Add(uiItem);
            }

            // An empty input sequence yields an empty array, not null.
            return uiList.ToArray();
        }

        /// <summary>
        /// UI設定値からValueObject値に変換
        /// </summary>
        /// <param name="ui">UI設定値</param>
        /// <returns>ValueObject値</returns>
        public object Ui2Vo(object ui)
        {
            // 値が無いときはnullを返却
            if (ui == null)
            {
                return null;
            }

            var uiEnum = ui as IEnumerable;

            // 値が無いときはnullを返却
            if (uiEnum == null)
            {
                return null;
            }

            var voList = new List<ENERGY_SAVING_TIMER_ENTRY>();
            foreach (EnergySavingTimer uiItem in uiEnum)
            {
                var voItem = new ENERGY_SAVING_TIMER_ENTRY();
                // The day name must match a WEEK_TYPE member name exactly. Otherwise Enum.Parse
                // throws, and nothing here catches it.
                voItem.day_of_the_week = (WEEK_TYPE)Enum.Parse(typeof(WEEK_TYPE), uiItem.DayOfTheWeek);
                voItem.day_of_the_weekSpecified = true;
                // A null OffTimerEnabled counts as OFF, so the enable flag and its Specified flag
                // are always written.
                voItem.sleep_in_timer_enable = this.IsTrue(uiItem.OffTimerEnabled) ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                voItem.sleep_in_timer_enableSpecified = true;

                // 時刻
                DateTime offTime;
                // Parsing uses the fixed "en" culture: "7:05" and "17:30" parse, while "7:5" or an
                // empty string fails. On failure the time and its Specified flag stay unset. The
                // parsed DateTime carries the current date, which Vo2Ui ignores.
                if (DateTime.TryParseExact(uiItem.OffTimerTime, TimeFormat, new CultureInfo("en"), DateTimeStyles.None, out offTime))
                {
                    voItem.sleep_in_timer = offTime;
                    voItem.sleep_in_timerSpecified = true;
                }

                // The UI's On timer is written to the sleep_out fields, mirroring Vo2Ui.
                voItem.sleep_out_timer_enable = this.IsTrue(uiItem.OnTimerEnabled) ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                voItem.sleep_out_timer_enableSpecified = true;

                // 時刻
                DateTime onTime;
                if (DateTime.TryParseExact(uiItem.OnTimerTime, TimeFormat, new CultureInfo("en"), DateTimeStyles.None, out onTime))
                {
                    voItem.sleep_out_timer = onTime;
                    voItem.sleep_out_timerSpecified = true;
                }

                voList.Add(voItem);
            }

            return voList.ToArray();
        }

        /// <summary>
        /// bool?型がtrueか否か
        /// </summary>
        /// <param name="source"></param> bool?型の値
        /// <returns></returns> trueならtrue
        private bool IsTrue(bool? source)
        {
            // A null value counts as false.
            return (source.HasValue && source.Value);
        }
    }
}
