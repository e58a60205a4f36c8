/*
 * Converts a device's report-mail settings between the SOAP entry type REPORT_MAIL_SETTING_ENTRY
 * and the UI type ReportEmailSetting, in both directions, one list element at a time. Vo2Ui reads
 * each entry's event settings first, then walks its scheduled settings down through the sending
 * interval and the month and week sub-entries, copying only what is present and flagged Specified.
 * Ui2Vo always builds the full nested VO tree and uses each Specified flag to mark which values
 * carry meaning, so UI nulls and empty strings become cleared flags. Interval names and weekdays
 * go through the StaticMapperHelper mappers, whose Reverse throws KeyNotFoundException for any
 * string outside their dictionaries. The class keeps no state, which is why Initialize is empty.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.Types;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace VELRITIX.AccessDevice.DeviceController.Convertors;

/// <summary>
/// レポートメールの設定データ変換
/// </summary>
internal class ReportEmailSettingConverter : IPropertyConvertor
{
    /// <inheritdoc/>
    public void Initialize(List<XmlNode> resultAdf, KmwsProperty torlelinProperty)
    {
    }

    /// <inheritdoc/>
    public object? Vo2Ui(object? voValue)
    {
        // VO型がnullの場合はnullを返却
        if (voValue is not IEnumerable voData)
        {
            // Besides null, any object that is not an IEnumerable also yields null.
            return null;
        }

        // The UI side gets a List, while Ui2Vo returns an array.
        var value = new List<ReportEmailSetting>();

        // VO型からUI型へ変換
        foreach (REPORT_MAIL_SETTING_ENTRY? item in voData)
        {
            // Event items and the event interval are always filled, even when event_mail_setting
            // is null, because both helpers handle null themselves.
            var rs = new ReportEmailSetting()
            {
                RecipientEmailAddress = item.e_mail_address,
                Subject = item.title,
                EventReportItems = VO2UIForEventReportItems(item.event_mail_setting),
                EventReportInterval = VO2UIForEventReportInterval(item.event_mail_setting),
            };

            // With no scheduled setting, every Scheduled* property keeps the default that
            // ReportEmailSetting gives it.
            if (item.scheduled_report_setting != null)
            {
                rs.ScheduledReportItems = VO2UIForScheduledReportItems(item.scheduled_report_setting);
                if (item.scheduled_report_setting.mail_sending_interval != null)
                {
                    // VO2UI returns null when the enum value has no dictionary entry, and
                    // VO2UIForScheduledTime then falls to its default case and yields 0.
                    rs.ScheduledReportInterval = StaticMapperHelper.ScheduledReportIntervalMapper.VO2UI(item.scheduled_report_setting.mail_sending_interval.interval_type);

                    if (item.scheduled_report_setting.mail_sending_interval.interval_for_month != null)
                    {
                        // Each month becomes true, false or null (unspecified) through
                        // VO2UIForScheduledUnittingBoolean.
                        rs.ScheduledMonths = VO2UIForMonths(item.scheduled_report_setting.mail_sending_interval.interval_for_month.target_month);

                        if (item.scheduled_report_setting.mail_sending_interval.interval_for_month.mail_sending_dateSpecified)
                        {
                            // Only a date marked Specified is copied, so an unset date keeps the
                            // UI default instead of becoming 0.
                            rs.ScheduledDayOfMonth = (uint)item.scheduled_report_setting.mail_sending_interval.interval_for_month.mail_sending_date;
                        }
                    }

                    if (item.scheduled_report_setting.mail_sending_interval.interval_for_week != null)
                    {
                        // Week data is read whenever the sub-entry exists, whatever the interval
                        // type is.
                        rs.ScheduledDayOfWeek = StaticMapperHelper.DayOfWeekMapper.VO2UI(item.scheduled_report_setting.mail_sending_interval.interval_for_week.mail_sending_date);
                    }

                    // This call must come after the interval is set above, because the interval
                    // string decides which VO field holds the time; for example, "Weekly" reads
                    // interval_for_week.mail_sending_time.
                    rs.ScheduledTime = VO2UIForScheduledTime(item.scheduled_report_setting.mail_sending_interval, rs.ScheduledReportInterval);

                    if (item.scheduled_report_setting.mail_sending_interval.interval_for_timeSpecified)
                    {
                        // The hourly repeat is kept apart from ScheduledTime, which stays 0 for
                        // "Hourly".
                        rs.ScheduledEveryHour = (uint)item.scheduled_report_setting.mail_sending_interval.interval_for_time;
                    }
                }
            }

            value.Add(rs);
        }

        return value;
    }

    /// <inheritdoc/>
    public object? Ui2Vo(object? uiValue)
    {
        // UI型がnullの場合はnullを返却
        if (uiValue is not IEnumerable uiData)
        {
            // Besides null, any object that is not an IEnumerable also yields null.
            return null;
        }

        var value = new List<REPORT_MAIL_SETTING_ENTRY>();

        // UI型からVO型へ変換
        foreach (ReportEmailSetting? uiItem in uiData)
        {
            // Address and subject are copied as they are, with no Specified flag.
            var rs = new REPORT_MAIL_SETTING_ENTRY()
            {
                e_mail_address = uiItem.RecipientEmailAddress,
                title = uiItem.Subject,
            };

            // EMAIL_SETTING_DATA_ENTRYのイベントメール報告条件を格納
            rs.event_mail_setting = new EVENT_MAIL_SETTING_ENTRY();
            // The entry is created just above, so the helper can write into it without a null
            // check.
            UI2VOForEvent(rs.event_mail_setting, uiItem.EventReportItems);
            // A null interval leaves report_intervalSpecified at the new entry's value.
            SetVoEventInterval(rs.event_mail_setting, uiItem.EventReportInterval);

            // EMAIL_SETTING_DATA_ENTRYの定期メール報告条件を格納
            rs.scheduled_report_setting = new SCHEDULED_REPORT_MAIL_SETTING_ENTRY();
            // Counter status is written before mail_sending_interval is attached, and the two do
            // not depend on each other.
            UI2VOForScheduled(rs.scheduled_report_setting, uiItem.ScheduledReportItems);
            rs.scheduled_report_setting.mail_sending_interval = new MAIL_SENDING_INTERVAL_SETTING_ENTRY();

            // An empty string counts as "not set", the same as null.
            if (!string.IsNullOrEmpty(uiItem.ScheduledReportInterval))
            {
                // Unknown names such as "Yearly" throw here; the accepted keys are None, Monthly,
                // Weekly, Daily and Hourly.
                rs.scheduled_report_setting.mail_sending_interval.interval_type = StaticMapperHelper.ScheduledReportIntervalMapper.Reverse(uiItem.ScheduledReportInterval);
                rs.scheduled_report_setting.mail_sending_interval.interval_typeSpecified = true;
            }
            else
            {
                rs.scheduled_report_setting.mail_sending_interval.interval_typeSpecified = false;
            }

            // The month and week sub-entries must exist before SetVoScheduledInterval runs,
            // because it writes into them without null checks.
            rs.scheduled_report_setting.mail_sending_interval.interval_for_month = new MAIL_SENDING_INTERVAL_FOR_MONTH_SETTING_ENTRY();
            rs.scheduled_report_setting.mail_sending_interval.interval_for_month.target_month = new MONTH_SETTING_ENTRY();
            // Leaves the month entry untouched when ScheduledMonths is null.
            UI2VOForScheduledMonths(rs.scheduled_report_setting.mail_sending_interval.interval_for_month.target_month, uiItem.ScheduledMonths);

            if (uiItem.ScheduledDayOfMonth != null)
            {
                // The uint day number is cast to the int the VO field uses; for example, 15
                // becomes mail_sending_date 15 with its flag set.
                rs.scheduled_report_setting.mail_sending_interval.interval_for_month.mail_sending_date = (int)uiItem.ScheduledDayOfMonth!;
                rs.scheduled_report_setting.mail_sending_interval.interval_for_month.mail_sending_dateSpecified = true;
            }
            else
            {
                rs.scheduled_report_setting.mail_sending_interval.interval_for_month.mail_sending_dateSpecified = false;
            }

            rs.scheduled_report_setting.mail_sending_interval.interval_for_week = new MAIL_SENDING_INTERVAL_FOR_WEEK_SETTING_ENTRY();

            // An empty weekday string clears the flag, the same as null.
            if (!string.IsNullOrEmpty(uiItem.ScheduledDayOfWeek))
            {
                // Weekday names must match the mapper keys exactly (Sunday to Saturday); anything
                // else throws.
                rs.scheduled_report_setting.mail_sending_interval.interval_for_week.mail_sending_date = StaticMapperHelper.DayOfWeekMapper.Reverse(uiItem.ScheduledDayOfWeek);
                rs.scheduled_report_setting.mail_sending_interval.interval_for_week.mail_sending_dateSpecified = true;
            }
            else
            {
                rs.scheduled_report_setting.mail_sending_interval.interval_for_week.mail_sending_dateSpecified = false;
            }

            // The time goes to one of three VO fields picked by the interval string, for example
            // ("Daily", 6) sets interval_for_day to 6.
            SetVoScheduledInterval(rs.scheduled_report_setting.mail_sending_interval, uiItem.ScheduledReportInterval, uiItem.ScheduledTime);

            if (uiItem.ScheduledEveryHour != null)
            {
                // The uint hourly repeat is stored in the int field interval_for_time and flagged
                // as specified.
                rs.scheduled_report_setting.mail_sending_interval.interval_for_time = (int)uiItem.ScheduledEveryHour!;
                rs.scheduled_report_setting.mail_sending_interval.interval_for_timeSpecified = true;
            }
            else
            {
                rs.scheduled_report_setting.mail_sending_interval.interval_for_timeSpecified = false;
            }

            value.Add(rs);
        }

        // The VO side is returned as an array of entries.
        return value.ToArray();
    }

    /// <summary>
    /// 設定項目(EventReportItems)のVO型からUI型への変換
    /// </summary>
    /// <param name="voValue">VO型の値</param>
    /// <returns>UI型の値</returns>
    private EventReportItems VO2UIForEventReportItems(EVENT_MAIL_SETTING_ENTRY voValue)
    {
        // Event items whose VO flag is not Specified keep the default of a new EventReportItems.
        var value = new EventReportItems();

        // 存在チェック
        if (voValue is not null)
        {
            // プロパティの変換(すべてnullの場合は空の配列を格納)
            foreach (var item in PropertyMapper.EVENT_REPORT_ITEM_PROPERTIES)
            {
                // An item whose VO value is not flagged Specified is skipped, so its UI value
                // stays at the new object's default.
                if (!item.IsSpecifiedGetter(voValue))
                {
                    continue;
                }

                // Only ON maps to true; any other enum value maps to false.
                var onOff = (item.VOValueGetter(voValue) == ON_OFF_TYPE.ON);
                item.UIValueSetter(value, onOff);
            }
        }

        return value;
    }

    /// <summary>
    /// 設定項目(EventReportItems)のUI型からVO型への変換
    /// </summary>
    /// <param name="voValue">設定項目のVO型の値</param>
    /// <param name="uiValue">設定項目のUI型の値</param>
    private void UI2VOForEvent(EVENT_MAIL_SETTING_ENTRY voValue, EventReportItems? uiValue)
    {
        // 入力がされていない場合は、何もしない
        if (uiValue == null)
        {
            // A null item set leaves the new VO entry with no item flags set.
            return;
        }

        foreach (var item in PropertyMapper.EVENT_REPORT_ITEM_PROPERTIES)
        {
            // 入力値がnullの場合、スキップ
            if (item.UIValueGetter(uiValue) is null)
            {
                // A null UI item stays unspecified in the VO.
                continue;
            }

            // The flag is set before the value, and both are needed for the item to count as sent.
            item.IsSpecifiedSetter(voValue, true);
            var value = item.UIValueGetter(uiValue)!.Value ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
            item.VOValueSetter(voValue, value);
        }
    }

    /// <summary>
    /// 設定項目(EventReportInterval)のVO型からUI型への変換
    /// </summary>
    /// <param name="voValue">VO型の値</param>
    /// <returns>UI型の値</returns>
    private uint VO2UIForEventReportInterval(EVENT_MAIL_SETTING_ENTRY voValue)
    {
        // The result is 0 when the entry is null or the interval is unspecified, so the UI cannot
        // tell "unset" from a real 0.
        var value = new uint();
        if (voValue != null && voValue.report_intervalSpecified)
        {
            // For example, report_interval 30 with its flag set yields 30.
            value = (uint)voValue.report_interval;
        }

        return value;
    }

    /// <summary>
    /// 設定項目(EventReportInterval)のUI型からVO型への変換
    /// </summary>
    /// <param name="voValue">VO型の値</param>
    /// <param name="uiValue">UI型の値</param>
    private void SetVoEventInterval(EVENT_MAIL_SETTING_ENTRY voValue, uint? uiValue)
    {
        // A new entry made here lives only inside this method and is not seen by the caller.
        if (voValue == null)
        {
            voValue = new EVENT_MAIL_SETTING_ENTRY();
        }

        // A null UI interval writes nothing.
        if (uiValue != null)
        {
            voValue.report_intervalSpecified = true;
            voValue.report_interval = (int)uiValue;
        }
    }

    /// <summary>
    /// 設定項目(ScheduledReportItems)のVO型からUI型への変換
    /// </summary>
    /// <param name="voValue">VO型の値</param>
    /// <returns>UI型の値</returns>
    private ScheduledReportItems VO2UIForScheduledReportItems(SCHEDULED_REPORT_MAIL_SETTING_ENTRY voValue)
    {
        // counter_statusはScheduledReportItemsクラスの唯一のプロパティなので、directには0あるいは1のみ格納しているのでプロパティアクセスで変換できる。
        // 設定項目が増加した際にはPropertyMapperクラスを使用した変換に変更する。
        var value = new ScheduledReportItems();
        // A null VO entry gives a new ScheduledReportItems with its default CounterStatus.
        if (voValue != null)
        {
            // The three branches check the flag together with the value, so a specified value
            // other than ON or OFF leaves CounterStatus unchanged.
            if (voValue.counter_statusSpecified && voValue.counter_status == ON_OFF_TYPE.ON)
            {
                value.CounterStatus = true;
            }
            else if (voValue.counter_statusSpecified && voValue.counter_status == ON_OFF_TYPE.OFF)
            {
                value.CounterStatus = false;
            }
            else if (!voValue.counter_statusSpecified)
            {
                value.CounterStatus = null;
            }
        }

        return value;
    }

    /// <summary>
    /// 設定項目(ScheduledReportItems)のUI型からVO型への変換
    /// </summary>
    /// <param name="voValue">設定項目のVO型の値</param>
    /// <param name="uiValue">設定項目のUI型の値</param>
    private void UI2VOForScheduled(SCHEDULED_REPORT_MAIL_SETTING_ENTRY voValue, ScheduledReportItems? uiValue)
    {
        // 入力がされていない場合は、何もしない
        if (uiValue == null)
        {
            // A null input leaves the new entry with no counter flag.
            return;
        }

        // The flag is set first and then cleared again if CounterStatus is null.
        voValue.counter_statusSpecified = true;

        // counter_statusへの格納
        if (uiValue.CounterStatus == null)
        {
            // A null CounterStatus means "not sent", so the flag is cleared again.
            voValue.counter_statusSpecified = false;
        }
        else if (uiValue.CounterStatus == true)
        {
            // For false, only the flag is set; counter_status is not assigned in this method.
            voValue.counter_status = ON_OFF_TYPE.ON;
        }
    }

    /// <summary>
    /// Picks where the time is read from based on the interval name already mapped from the VO:
    /// month or week sending time, or the daily value.
    /// </summary>
    private uint VO2UIForScheduledTime(MAIL_SENDING_INTERVAL_SETTING_ENTRY voValue, string uiValue)
    {
        // The result stays 0 when the VO interval is null, when the matching flag is unset, or for
        // intervals without a time such as "Hourly" and "None".
        uint value = new();

        if (voValue != null)
        {
            switch (uiValue)
            {
                case "Monthly":
                    if (voValue.interval_for_month.mail_sending_timeSpecified)
                    {
                        // For example, with "Monthly" and mail_sending_time 9 flagged, the result
                        // is 9.
                        value = (uint)voValue.interval_for_month.mail_sending_time;
                    }

                    break;

                case "Weekly":
                    if (voValue.interval_for_week.mail_sending_timeSpecified)
                    {
                        value = (uint)voValue.interval_for_week.mail_sending_time;
                    }

                    break;

                case "Daily":
                    if (voValue.interval_for_daySpecified)
                    {
                        value = (uint)voValue.interval_for_day;
                    }

                    break;

                // Covers "None", "Hourly" and a null interval string.
                default:
                    value = 0;
                    break;
            }
        }

        return value;
    }

    /// <summary>
    /// This is the reverse of VO2UIForScheduledTime: it writes the time into the sub-entry that
    /// matches the interval name and sets only that flag.
    /// </summary>
    private void SetVoScheduledInterval(MAIL_SENDING_INTERVAL_SETTING_ENTRY voValue, string uiIntervalValue, uint? uiTimeValue)
    {
        // A new entry made here lives only inside this method and is not seen by the caller.
        if (voValue == null)
        {
            voValue = new MAIL_SENDING_INTERVAL_SETTING_ENTRY();
        }

        // With no time, all three time flags are cleared, whatever the interval is.
        if (uiTimeValue is not null)
        {
            switch (uiIntervalValue)
            {
                case "Monthly":
                    voValue.interval_for_month.mail_sending_time = (int)uiTimeValue;
                    voValue.interval_for_month.mail_sending_timeSpecified = true;
                    break;

                case "Weekly":
                    voValue.interval_for_week.mail_sending_time = (int)uiTimeValue;
                    voValue.interval_for_week.mail_sending_timeSpecified = true;
                    break;

                case "Daily":
                    voValue.interval_for_day = (int)uiTimeValue;
                    voValue.interval_for_daySpecified = true;
                    break;

                // Intervals without a time, such as "Hourly", clear all three time flags.
                default:
                    voValue.interval_for_month.mail_sending_timeSpecified = false;
                    voValue.interval_for_week.mail_sending_timeSpecified = false;
                    voValue.interval_for_daySpecified = false;
                    break;
            }
        }
        else
        {
            // These are the same three time flags that the default case clears.
            voValue.interval_for_month.mail_sending_timeSpecified = false;
            voValue.interval_for_week.mail_sending_timeSpecified = false;
            voValue.interval_for_daySpecified = false;
        }
    }

    /// <summary>
    /// Turns a VO flag and an ON/OFF value into a three-state bool, where null means "not
    /// specified".
    /// </summary>
    private bool? VO2UIForScheduledUnittingBoolean(bool voExist, ON_OFF_TYPE voValue)
    {
        if (!voExist)
        {
            // An unset flag gives null whatever the enum value is.
            return null;
        }

        if (voValue == ON_OFF_TYPE.ON)
        {
            return true;
        }
        else if (voValue == ON_OFF_TYPE.OFF)
        {
            return false;
        }

        // A specified value that is neither ON nor OFF also gives null.
        return null;
    }

    /// <summary>
    /// The caller already checked interval_for_month; target_month is read directly here.
    /// </summary>
    private ScheduledMonths VO2UIForMonths(MONTH_SETTING_ENTRY voValue)
    {
        // Each month uses its own Specified flag, so the twelve months convert independently.
        var rs = new ScheduledMonths()
        {
            January = this.VO2UIForScheduledUnittingBoolean(voValue.januarySpecified, voValue.january),
            February = this.VO2UIForScheduledUnittingBoolean(voValue.februarySpecified, voValue.february),
            March = this.VO2UIForScheduledUnittingBoolean(voValue.marchSpecified, voValue.march),
            April = this.VO2UIForScheduledUnittingBoolean(voValue.aprilSpecified, voValue.april),
            May = this.VO2UIForScheduledUnittingBoolean(voValue.maySpecified, voValue.may),
            June = this.VO2UIForScheduledUnittingBoolean(voValue.juneSpecified, voValue.june),
            July = this.VO2UIForScheduledUnittingBoolean(voValue.julySpecified, voValue.july),
            August = this.VO2UIForScheduledUnittingBoolean(voValue.augustSpecified, voValue.august),
            September = this.VO2UIForScheduledUnittingBoolean(voValue.septemberSpecified, voValue.september),
            October = this.VO2UIForScheduledUnittingBoolean(voValue.octoberSpecified, voValue.october),
            November = this.VO2UIForScheduledUnittingBoolean(voValue.novemberSpecified, voValue.november),
            December = this.VO2UIForScheduledUnittingBoolean(voValue.decemberSpecified, voValue.december),
        };
        // The result has all twelve months set, each one true, false or null.
        return rs;
    }

    private void UI2VOForScheduledMonths(MONTH_SETTING_ENTRY voValue, ScheduledMonths? uiValue)
    {
        if (uiValue == null)
        {
            // A null ScheduledMonths leaves all twelve month flags untouched.
            return;
        }

        // Each month uses the same pattern: the flag is set true, cleared for null, and ON is
        // written for true; for false, only the flag is set.
        voValue.januarySpecified = true;
        if (uiValue.January == null)
        {
            voValue.januarySpecified = false;
        }
        else if (uiValue.January == true)
        {
            voValue.january = ON_OFF_TYPE.ON;
        }

        // February follows the same set, clear or ON steps as January.
        voValue.februarySpecified = true;
        if (uiValue.February == null)
        {
            voValue.februarySpecified = false;
        }
        else if (uiValue.February == true)
        {
            voValue.february = ON_OFF_TYPE.ON;
        }

        // March follows the same set, clear or ON steps as January.
        voValue.marchSpecified = true;
        if (uiValue.March == null)
        {
            voValue.marchSpecified = false;
        }
        else if (uiValue.March == true)
        {
            voValue.march = ON_OFF_TYPE.ON;
        }

        // April follows the same set, clear or ON steps as January.
        voValue.aprilSpecified = true;
        if (uiValue.April == null)
        {
            voValue.aprilSpecified = false;
        }
        else if (uiValue.April == true)
        {
            voValue.april = ON_OFF_TYPE.ON;
        }

        // May follows the same set, clear or ON steps as January.
        voValue.maySpecified = true;
        if (uiValue.May == null)
        {
            voValue.maySpecified = false;
        }
        else if (uiValue.May == true)
        {
            voValue.may = ON_OFF_TYPE.ON;
        }

        // June follows the same set, clear or ON steps as January.
        voValue.juneSpecified = true;
        if (uiValue.June == null)
        {
            voValue.juneSpecified = false;
        }
        else if (uiValue.June == true)
        {
            voValue.june = ON_OFF_TYPE.ON;
        }

        // July follows the same set, clear or ON steps as January.
        voValue.julySpecified = true;
        if (uiValue.July == null)
        {
            voValue.julySpecified = false;
        }
        else if (uiValue.July == true)
        {
            voValue.july = ON_OFF_TYPE.ON;
        }

        // August follows the same set, clear or ON steps as January.
        voValue.augustSpecified = true;
        if (uiValue.August == null)
        {
            voValue.augustSpecified = false;
        }
        else if (uiValue.August == true)
        {
            voValue.august = ON_OFF_TYPE.ON;
        }

        // September follows the same set, clear or ON steps as January.
        voValue.septemberSpecified = true;
        if (uiValue.September == null)
        {
            voValue.septemberSpecified = false;
        }
        else if (uiValue.September == true)
        {
            voValue.september = ON_OFF_TYPE.ON;
        }

        // October follows the same set, clear or ON steps as January.
        voValue.octoberSpecified = true;
        if (uiValue.October == null)
        {
            voValue.octoberSpecified = false;
        }
        else if (uiValue.October == true)
        {
            voValue.october = ON_OFF_TYPE.ON;
        }

        // November follows the same set, clear or ON steps as January.
        voValue.novemberSpecified = true;
        if (uiValue.November == null)
        {
            voValue.novemberSpecified = false;
        }
        else if (uiValue.November == true)
        {
            voValue.november = ON_OFF_TYPE.ON;
        }

        // December is the last month and follows the same steps as January.
        voValue.decemberSpecified = true;
        if (uiValue.December == null)
        {
            voValue.decemberSpecified = false;
        }
        else if (uiValue.December == true)
        {
            voValue.december = ON_OFF_TYPE.ON;
        }
    }
}
