/*
 * Converts a maintenance mail sending interval between the SOAP entry
 * MAIL_SENDING_INTERVAL_SETTING_ENTRY and the UI model MaintenanceMailSendingIntervalSetting.
 * Vo2Ui first maps interval_type to a string through StaticMapperHelper, and that string then
 * decides which block supplies ScheduledTime. Ui2Vo always builds both the month and week
 * sub-entries, then has SetScheduleTime write the time into the block that matches the interval
 * string. Each optional SOAP field is paired with its xxxSpecified flag: a null UI value clears
 * the flag and a present one sets it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Reads no configuration, so any instance converts the same way.
    /// </summary>
    internal class MaintenanceMailSendingIntervalConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Left empty because this conversion needs no mapping from the XML nodes or the property.
        /// </summary>
        public void Initialize(List<XmlNode> rNodeList, KmwsDeviceController.KmwsProperty property)
        {
        }

        /// <summary>
        /// Returns null for null input or anything that is not a
        /// MAIL_SENDING_INTERVAL_SETTING_ENTRY. Otherwise it returns a new UI setting in which
        /// fields the device left out stay at their defaults.
        /// </summary>
        public object Vo2Ui(object svcValue)
        {
            MAIL_SENDING_INTERVAL_SETTING_ENTRY svcDeviceValue = svcValue as MAIL_SENDING_INTERVAL_SETTING_ENTRY;

            if(svcDeviceValue == null)
            {
                return null;
            }

            MaintenanceMailSendingIntervalSetting uiDeviceValue = new MaintenanceMailSendingIntervalSetting();

            // Must be set before GetScheduledTime runs further down, because that call chooses its
            // source block by this string.
            uiDeviceValue.ScheduledReportInterval = StaticMapperHelper.Instance().Vo2Ui(svcDeviceValue.interval_type);

            if(!(svcDeviceValue.interval_for_month == null))
            {
                // The month block is read only when it is present. Each month becomes true, false
                // or null through the bool overload below.
                uiDeviceValue.ScheduledMonths = Vo2Ui(svcDeviceValue.interval_for_month.target_month);

                if(svcDeviceValue.interval_for_month.mail_sending_dateSpecified)
                {
                    // The device sends an int, which is cast to uint. The day is copied only when
                    // mail_sending_dateSpecified is set, so otherwise ScheduledDayOfMonth keeps
                    // its default.
                    uiDeviceValue.ScheduledDayOfMonth = (uint)svcDeviceValue.interval_for_month.mail_sending_date;
                }
            }

            if(!(svcDeviceValue.interval_for_week == null))
            {
                // The weekday is mapped through the day-of-week mapper whether or not its
                // Specified flag is set.
                uiDeviceValue.ScheduledDayOfWeek = StaticMapperHelper.GetDayOfWeekMapper().Vo2Ui(svcDeviceValue.interval_for_week.mail_sending_date);
            }

            // The time comes from a different field for each interval type. For example, "Weekly"
            // reads interval_for_week.mail_sending_time and "Daily" reads interval_for_day.
            uiDeviceValue.ScheduledTime = GetScheduledTime(svcDeviceValue, uiDeviceValue.ScheduledReportInterval);
            
            if(svcDeviceValue.interval_for_timeSpecified)
            {
                // The hourly interval is independent of interval_type and is copied whenever the
                // device marks it specified.
                uiDeviceValue.ScheduledEveryHour = (uint)svcDeviceValue.interval_for_time;
            }

            return uiDeviceValue;
        }

        /// <summary>
        /// Returns null for null input or for a type other than
        /// MaintenanceMailSendingIntervalSetting. Otherwise it builds a new SOAP entry.
        /// </summary>
        public object Ui2Vo(object uiValue)
        {
            MaintenanceMailSendingIntervalSetting uiDeviceValue = uiValue as MaintenanceMailSendingIntervalSetting;

            if(uiDeviceValue == null)
            {
                return null;
            }

            MAIL_SENDING_INTERVAL_SETTING_ENTRY svcDeviceValue = new MAIL_SENDING_INTERVAL_SETTING_ENTRY();

            // A null interval clears interval_typeSpecified, so the type is not sent.
            // SetScheduleTime then falls into its default case and clears all time flags.
            if(uiDeviceValue.ScheduledReportInterval != null)
            {
                svcDeviceValue.interval_type = StaticMapperHelper.Instance().Ui2Vo(uiDeviceValue.ScheduledReportInterval);
                svcDeviceValue.interval_typeSpecified = true;
            }
            else
            {
                svcDeviceValue.interval_typeSpecified = false;
            }

            // Both sub-entries are created unconditionally, even for daily or hourly intervals.
            // SetScheduleTime dereferences them without checking for null, so they must exist
            // before it runs.
            svcDeviceValue.interval_for_month = new MAIL_SENDING_INTERVAL_FOR_MONTH_SETTING_ENTRY();

            svcDeviceValue.interval_for_month.target_month = new MONTH_SETTING_ENTRY();
            // Fills the freshly created month entry in place. A null ScheduledMonths leaves every
            // month flag untouched.
            Ui2Vo(svcDeviceValue.interval_for_month.target_month, uiDeviceValue.ScheduledMonths);

            if(uiDeviceValue.ScheduledDayOfMonth != null)
            {
                svcDeviceValue.interval_for_month.mail_sending_date = (int)uiDeviceValue.ScheduledDayOfMonth;
                svcDeviceValue.interval_for_month.mail_sending_dateSpecified = true;
            }
            else
            {
                svcDeviceValue.interval_for_month.mail_sending_dateSpecified = false;
            }

            svcDeviceValue.interval_for_week = new MAIL_SENDING_INTERVAL_FOR_WEEK_SETTING_ENTRY();

            // A null or empty weekday string leaves the week date unspecified rather than passing
            // it to the mapper.
            if(!string.IsNullOrEmpty(uiDeviceValue.ScheduledDayOfWeek))
            {
                svcDeviceValue.interval_for_week.mail_sending_date = StaticMapperHelper.GetDayOfWeekMapper().Ui2Vo(uiDeviceValue.ScheduledDayOfWeek);
                svcDeviceValue.interval_for_week.mail_sending_dateSpecified = true;
            }
            else
            {
                svcDeviceValue.interval_for_week.mail_sending_dateSpecified = false;
            }

            // Must come after both sub-entries are assigned above, because every branch of
            // SetScheduleTime writes into them.
            SetScheduleTime(svcDeviceValue, uiDeviceValue.ScheduledReportInterval, uiDeviceValue.ScheduledTime);

            if(uiDeviceValue.ScheduledEveryHour != null)
            {
                svcDeviceValue.interval_for_time = (int)uiDeviceValue.ScheduledEveryHour;
                svcDeviceValue.interval_for_timeSpecified = true;
            }
            else
            {
                svcDeviceValue.interval_for_timeSpecified = false;
            }

            return svcDeviceValue;
        }

        /// <summary>
        /// Turns a device on/off flag into a nullable bool. An unspecified flag gives null, ON
        /// gives true, OFF gives false, and any other enum value also gives null.
        /// </summary>
        private Nullable<bool> Vo2Ui(bool isSpecified, ON_OFF_TYPE toogleFlag)
        {
            if(!isSpecified)
            {
                return null;
            }

            if(toogleFlag == ON_OFF_TYPE.ON)
            {
                return true;
            }
            else if(toogleFlag == ON_OFF_TYPE.OFF)
            {
                return false;
            }

            return null;
        }

        /// <summary>
        /// Expects a non-null entry and builds all twelve months with the same rule as the overload
        /// above.
        /// </summary>
        private ScheduledMonths Vo2Ui(MONTH_SETTING_ENTRY deviceMonthSettings)
        {
           return new ScheduledMonths
            {
                January = Vo2Ui(deviceMonthSettings.januarySpecified, deviceMonthSettings.january),
                February = Vo2Ui(deviceMonthSettings.februarySpecified, deviceMonthSettings.february),
                March = Vo2Ui(deviceMonthSettings.marchSpecified, deviceMonthSettings.march),
                April = Vo2Ui(deviceMonthSettings.aprilSpecified, deviceMonthSettings.april),
                May = Vo2Ui(deviceMonthSettings.maySpecified, deviceMonthSettings.may),
                June = Vo2Ui(deviceMonthSettings.juneSpecified, deviceMonthSettings.june),
                July = Vo2Ui(deviceMonthSettings.julySpecified, deviceMonthSettings.july),
                August = Vo2Ui(deviceMonthSettings.augustSpecified, deviceMonthSettings.august),
                September = Vo2Ui(deviceMonthSettings.septemberSpecified, deviceMonthSettings.september),
                October = Vo2Ui(deviceMonthSettings.octoberSpecified, deviceMonthSettings.october),
                November = Vo2Ui(deviceMonthSettings.novemberSpecified, deviceMonthSettings.november),
                December = Vo2Ui(deviceMonthSettings.decemberSpecified, deviceMonthSettings.december)
            };
        }

        /// <summary>
        /// Returns 0 when device is null, when the interval string is not "Monthly", "Weekly" or
        /// "Daily", or when the matching time field is unspecified. For example, "Daily" with
        /// interval_for_daySpecified set and interval_for_day 6 returns 6.
        /// </summary>
        private uint GetScheduledTime(MAIL_SENDING_INTERVAL_SETTING_ENTRY device, string selectedProtocol)
        {
            // try getting t=0 or default value for selection list
            uint value=0;
            if (device != null)
            {
                switch (selectedProtocol)
                {
                    case "Monthly":
                        // The month or week block can be absent even when the type says monthly or
                        // weekly; then the time stays 0.
                        if (device.interval_for_month != null && device.interval_for_month.mail_sending_timeSpecified)
                            value = (uint)device.interval_for_month.mail_sending_time;
                        break;

                    case "Weekly":
                        if (device.interval_for_week != null && device.interval_for_week.mail_sending_timeSpecified)
                            value = (uint)device.interval_for_week.mail_sending_time;
                        break;

                    case "Daily":
                        if (device.interval_for_daySpecified)
                            value = (uint)device.interval_for_day;
                        break;

                    // This covers any other interval string and a null one, neither of which has a
                    // time field to read.
                    default:
                        value = 0;
                        break;
                }
            }
            return value;
        }

        /// <summary>
        /// Writes into the caller's MONTH_SETTING_ENTRY instead of returning a new one.
        /// </summary>
        private void Ui2Vo(MONTH_SETTING_ENTRY deviceMonthSettings, ScheduledMonths monthlyMailSendInterval)
        {
            if(monthlyMailSendInterval == null)
            {
                return;
            }

            // The same three-step pattern repeats for each month. It first marks the month
            // specified, then clears the flag if the UI value is null. It assigns ON only when the
            // value is true, so a false value keeps the month specified without assigning it.
            deviceMonthSettings.januarySpecified = true;

            if(!monthlyMailSendInterval.January.HasValue)
            {
                deviceMonthSettings.januarySpecified = false;
            }
            else if(monthlyMailSendInterval.January.Value)
            {
                deviceMonthSettings.january = ON_OFF_TYPE.ON;
            }

            deviceMonthSettings.februarySpecified = true;

            if(!monthlyMailSendInterval.February.HasValue)
            {
                deviceMonthSettings.februarySpecified = false;
            }
            else if(monthlyMailSendInterval.February.Value)
            {
                deviceMonthSettings.february = ON_OFF_TYPE.ON;
            }

            deviceMonthSettings.marchSpecified = true;

            if(!monthlyMailSendInterval.March.HasValue)
            {
                deviceMonthSettings.marchSpecified = false;
            }
            else if(monthlyMailSendInterval.March.Value)
            {
                deviceMonthSettings.march = ON_OFF_TYPE.ON;
            }

            deviceMonthSettings.aprilSpecified = true;

            if(!monthlyMailSendInterval.April.HasValue)
            {
                deviceMonthSettings.aprilSpecified = false;
            }
            else if(monthlyMailSendInterval.April.Value)
            {
                deviceMonthSettings.april = ON_OFF_TYPE.ON;
            }

            deviceMonthSettings.maySpecified = true;

            if(!monthlyMailSendInterval.May.HasValue)
            {
                deviceMonthSettings.maySpecified = false;
            }
            else if(monthlyMailSendInterval.May.Value)
            {
                deviceMonthSettings.may = ON_OFF_TYPE.ON;
            }

            deviceMonthSettings.juneSpecified = true;

            if(!monthlyMailSendInterval.June.HasValue)
            {
                deviceMonthSettings.juneSpecified = false;
            }
            else if(monthlyMailSendInterval.June.Value)
            {
                deviceMonthSettings.june = ON_OFF_TYPE.ON;
            }

            deviceMonthSettings.julySpecified = true;

            if(!monthlyMailSendInterval.July.HasValue)
            {
                deviceMonthSettings.julySpecified = false;
            }
            else if(monthlyMailSendInterval.July.Value)
            {
                deviceMonthSettings.july = ON_OFF_TYPE.ON;
            }

            deviceMonthSettings.augustSpecified = true;

            if(!monthlyMailSendInterval.August.HasValue)
            {
                deviceMonthSettings.augustSpecified = false;
            }
            else if(monthlyMailSendInterval.August.Value)
            {
                deviceMonthSettings.august = ON_OFF_TYPE.ON;
            }

            deviceMonthSettings.septemberSpecified = true;

            if(!monthlyMailSendInterval.September.HasValue)
            {
                deviceMonthSettings.septemberSpecified = false;
            }
            else if(monthlyMailSendInterval.September.Value)
            {
                deviceMonthSettings.september = ON_OFF_TYPE.ON;
            }

            deviceMonthSettings.octoberSpecified = true;

            if(!monthlyMailSendInterval.October.HasValue)
            {
                deviceMonthSettings.octoberSpecified = false;
            }
            else if(monthlyMailSendInterval.October.Value)
            {
                deviceMonthSettings.october = ON_OFF_TYPE.ON;
            }

            deviceMonthSettings.novemberSpecified = true;

            if(!monthlyMailSendInterval.November.HasValue)
            {
                deviceMonthSettings.novemberSpecified = false;
            }
            else if(monthlyMailSendInterval.November.Value)
            {
                deviceMonthSettings.november = ON_OFF_TYPE.ON;
            }

            deviceMonthSettings.decemberSpecified = true;

            if(!monthlyMailSendInterval.December.HasValue)
            {
                deviceMonthSettings.decemberSpecified = false;
            }
            else if(monthlyMailSendInterval.December.Value)
            {
                deviceMonthSettings.december = ON_OFF_TYPE.ON;
            }
        }

        /// <summary>
        /// Sets the time for the interval named by selectedProtocol. It expects interval_for_month
        /// and interval_for_week to be non-null on the entry passed in.
        /// </summary>
        private void SetScheduleTime(MAIL_SENDING_INTERVAL_SETTING_ENTRY deviceMaintenanceMailSendingIntervalSettings, string selectedProtocol, uint? value)
        {
            if (deviceMaintenanceMailSendingIntervalSettings == null)
                deviceMaintenanceMailSendingIntervalSettings = new MAIL_SENDING_INTERVAL_SETTING_ENTRY();

            // A null time clears all three time flags in the else branch, so no stale time is
            // sent.
            if (value != null)
            {
                switch (selectedProtocol)
                {
                    case "Monthly":
                        deviceMaintenanceMailSendingIntervalSettings.interval_for_month.mail_sending_time = (int)value;
                        deviceMaintenanceMailSendingIntervalSettings.interval_for_month.mail_sending_timeSpecified = true;
                        break;

                    case "Weekly":
                        deviceMaintenanceMailSendingIntervalSettings.interval_for_week.mail_sending_time = (int)value;
                        deviceMaintenanceMailSendingIntervalSettings.interval_for_week.mail_sending_timeSpecified = true;
                        break;

                    case "Daily":
                        deviceMaintenanceMailSendingIntervalSettings.interval_for_day = (int)value;
                        deviceMaintenanceMailSendingIntervalSettings.interval_for_daySpecified = true;
                        break;

                    // An interval string with no time field clears every time flag, even when a
                    // value was given.
                    default:
                        deviceMaintenanceMailSendingIntervalSettings.interval_for_month.mail_sending_timeSpecified = false;
                        deviceMaintenanceMailSendingIntervalSettings.interval_for_week.mail_sending_timeSpecified = false;
                        deviceMaintenanceMailSendingIntervalSettings.interval_for_daySpecified = false;
                        break;
                }
            }
            else
            {
                deviceMaintenanceMailSendingIntervalSettings.interval_for_month.mail_sending_timeSpecified = false;
                deviceMaintenanceMailSendingIntervalSettings.interval_for_week.mail_sending_timeSpecified = false;
                deviceMaintenanceMailSendingIntervalSettings.interval_for_daySpecified = false;
            }
        }
    }
}
