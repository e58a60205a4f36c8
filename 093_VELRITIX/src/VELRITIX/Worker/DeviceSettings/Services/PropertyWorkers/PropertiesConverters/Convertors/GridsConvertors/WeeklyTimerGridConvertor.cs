/*
 * Converts weekly energy-saving timers between EnergySavingTimer objects and grid rows keyed by
 * the five ids in weeklyTimerProperties. GetGridValues maps the day and the two enabled flags
 * through each column's converter and copies the times as they are. SetGridValues converts back
 * and fills any missing column from the device's timer for the same day, found in
 * DevicePropValues. Properties must hold converters for columns 0, 1 and 3 before either method
 * runs.
 */
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.GridsConvertors
{
    public class WeeklyTimerGridConvertor
    {

        public Dictionary<int, DeviceCommonSettingInfo> Properties { set; get; }

        /// <summary>
        /// Current device timers; GetTimer reads them as an IEnumerable&lt;EnergySavingTimer&gt; to
        /// find fallback values by day.
        /// </summary>
        public object DevicePropValues { set; get; }

        /// <summary>
        /// Column ids in order: day of the week, on-timer enabled, on-timer time, off-timer
        /// enabled, off-timer time.
        /// </summary>
        private readonly List<int> weeklyTimerProperties = new List<int>
        {
            30000,
            30001,
            30002,
            30003,
            30004
        };

        public object GetGridValues(object value)
        {
            // value must be an EnergySavingTimer array; the cast throws for any other type.
            EnergySavingTimer[] propValueArr = (EnergySavingTimer[])value;

            List<DeviceSettingsValues> resultGridValue =
                    new List<DeviceSettingsValues>();

            foreach (EnergySavingTimer prop in propValueArr)
            {
                DeviceSettingsValues item = new DeviceSettingsValues()
                {
                    {
                        weeklyTimerProperties[0], Properties[weeklyTimerProperties[0]].PropertyInfo.Converter.ApiToUi(prop.DayOfTheWeek, (byte)0)
                    },
                    {
                        weeklyTimerProperties[1], Properties[weeklyTimerProperties[1]].PropertyInfo.Converter.MsteToUi(prop.OnTimerEnabled, (byte)0)
                    },
                    {
                        weeklyTimerProperties[2], prop.OnTimerTime
                    },
                    {
                        weeklyTimerProperties[3], Properties[weeklyTimerProperties[3]].PropertyInfo.Converter.MsteToUi(prop.OffTimerEnabled, (byte)0)
                    },
                    {
                        weeklyTimerProperties[4], prop.OffTimerTime
                    }
                };
                resultGridValue.Add(item);
            }
            return resultGridValue;
        }

        public object SetGridValues(object value)
        {
            List<DeviceSettingsValues> resultGridValue = (List<DeviceSettingsValues>)value;
            List<EnergySavingTimer> energySavingTimers = new List<EnergySavingTimer>();

            foreach (DeviceSettingsValues item in resultGridValue)
            {
                EnergySavingTimer energySavingTimer = new EnergySavingTimer();
                EnergySavingTimer currEnergySavingTimer = new EnergySavingTimer();

                // The day column is read without a ContainsKey check, so every row must contain
                // it. The day is converted first, because the fallback timer is looked up by the
                // converted value.
                energySavingTimer.DayOfTheWeek =
                    Properties[weeklyTimerProperties[0]].PropertyInfo.Converter.UiToApi((string)item[weeklyTimerProperties[0]]);

                // The fallback is the device timer with the same day, so a row holding only the
                // day and the on-time keeps the device's flags and off-time.
                currEnergySavingTimer = GetTimer(energySavingTimer.DayOfTheWeek);

                if (item.ContainsKey(weeklyTimerProperties[1]))
                {
                    // UiToMste must return a string here, and Convert turns it into the flag.
                    energySavingTimer.OnTimerEnabled = Convert((string)Properties[weeklyTimerProperties[1]].PropertyInfo.Converter.UiToMste(item[weeklyTimerProperties[1]]));
                }
                else
                {
                    energySavingTimer.OnTimerEnabled = currEnergySavingTimer.OnTimerEnabled;
                }

                if (item.ContainsKey(weeklyTimerProperties[2]))
                {
                    energySavingTimer.OnTimerTime = (string)item[weeklyTimerProperties[2]];
                }
                else
                {
                    energySavingTimer.OnTimerTime = currEnergySavingTimer.OnTimerTime;
                }

                if (item.ContainsKey(weeklyTimerProperties[3]))
                {
                    energySavingTimer.OffTimerEnabled = Convert((string)Properties[weeklyTimerProperties[3]].PropertyInfo.Converter.UiToMste(item[weeklyTimerProperties[3]]));
                }
                else
                {
                    energySavingTimer.OffTimerEnabled = currEnergySavingTimer.OffTimerEnabled;
                }

                if (item.ContainsKey(weeklyTimerProperties[4]))
                {
                    energySavingTimer.OffTimerTime = (string)item[weeklyTimerProperties[4]];
                }
                else
                {
                    energySavingTimer.OffTimerTime = currEnergySavingTimer.OffTimerTime;
                }

                energySavingTimers.Add(energySavingTimer);
            }

            return energySavingTimers.ToArray();
        }

        /// <summary>
        /// Only the exact text "True" gives true; "true", "TRUE" or any other text gives false.
        /// </summary>
        private bool Convert(string value)
        {
            return value.Equals("True") ? true : false;
        }

        /// <summary>
        /// First throws when DevicePropValues has no timer for the day, so every day in the rows
        /// must exist on the device.
        /// </summary>
        private EnergySavingTimer GetTimer(string day)
        {
            return (DevicePropValues as IEnumerable<EnergySavingTimer>)
                        .Where(el => el.DayOfTheWeek.Equals(day))
                        .First();
        }
    }
}
