/*
 * Builds a DateTime from one numeric part of a date, chosen by the PropMapEntry id: 60046 sets the
 * year, 60047 the month, 60048 the day and 60049 the hour. Parts already converted under the other
 * ids are read back from ParamList, whose values are cast to DateTime, so each part is combined
 * with the ones stored before it. A part that is not found stays at its minimum, so year 1, month
 * 1 and day 1 fill the gaps. Unknown ids and null input give DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting
{
    /// <summary>
    /// 날짜형 컨버터
    /// </summary>
    public class DateTimeConverter : VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters.ConverterInfo
    {
        /// <summary>
        /// Each field keeps the last part parsed for its own id on this instance; the other parts
        /// come from ParamList, not from these fields.
        /// </summary>
        private int year;

        private int month;

        private int day;

        private int hour;

        /// <summary>
        /// 클라이언트 모델 값을 DeviceSettings.Models 값으로 변환
        /// </summary>
        /// <param name="uiValue">클라이언트 모델 값</param>
        /// <returns>DeviceSettings.Models 값</returns>
        public override object UiToMste(object uiValue)
        {
            DateTime result = DateTime.MinValue;
            // int.Parse throws on text that is not a whole number; null input skips parsing, and
            // the result stays at MinValue.
            int part = uiValue != null ? int.Parse(uiValue.ToString()) : 0;
            switch (PropMapEntry.Id)
            {
                case 60046:
                    if (uiValue != null)
                    {
                        year = part;
                        result = new DateTime(year, 1, 1, 0, 0, 0);
                    }
                    break;
                case 60047:
                    if (uiValue != null)
                    {
                        this.month = part;
                        result = new DateTime(1, this.month, 1, 0, 0, 0);
                        // ParamList.Find returns a default pair (key 0, null value) when nothing
                        // matches, and the comparison below treats that as missing. Example: month
                        // 3 with a stored year Y gives 1 March of year Y; without that entry, year
                        // 1.
                        if (ParamList.Count > 0)
                        {
                            KeyValuePair<int, object> yearEntry = ParamList.Find((KeyValuePair<int, object> d) => d.Key == 60046);
                            if (!yearEntry.Equals(default(KeyValuePair<int, object>)))
                            {
                                result = new DateTime(((DateTime)yearEntry.Value).Year, this.month, 1, 0, 0, 0);
                            }
                        }
                    }
                    break;
                case 60048:
                    if (uiValue != null)
                    {
                        day = part;
                        result = new DateTime(1, 1, day, 0, 0, 0);
                        if (ParamList.Count > 0)
                        {
                            KeyValuePair<int, object> yearEntry = ParamList.Find((KeyValuePair<int, object> d) => d.Key == 60046);
                            if (!yearEntry.Equals(default(KeyValuePair<int, object>)))
                            {
                                result = new DateTime(((DateTime)yearEntry.Value).Year, 1, day, 0, 0, 0);
                            }

                            KeyValuePair<int, object> monthEntry = ParamList.Find((KeyValuePair<int, object> d) => d.Key == 60047);
                            if (!monthEntry.Equals(default(KeyValuePair<int, object>)))
                            {
                                // The month entry replaces only the month, and result.Year keeps
                                // the year chosen above. A day the month cannot hold, such as 30
                                // with month 2, makes the DateTime constructor throw.
                                result = new DateTime(result.Year, ((DateTime)monthEntry.Value).Month, day, 0, 0, 0);
                            }
                        }
                    }
                    break;
                case 60049:
                    if (uiValue != null)
                    {
                        this.hour = part;
                        result = new DateTime(1, 1, 1, this.hour, 0, 0);
                        // With no stored parts, the hour alone is returned on 1 January of year 1.
                        if (ParamList.Count <= 0)
                        {
                            break;
                        }

                        KeyValuePair<int, object> yearEntry = ParamList.Find((KeyValuePair<int, object> d) => d.Key == 60046);
                        if (!yearEntry.Equals(default(KeyValuePair<int, object>)))
                        {
                            result = new DateTime(((DateTime)yearEntry.Value).Year, 1, 1, this.hour, 0, 0);
                        }

                        KeyValuePair<int, object> monthEntry = ParamList.Find((KeyValuePair<int, object> d) => d.Key == 60047);
                        if (!monthEntry.Equals(default(KeyValuePair<int, object>)))
                        {
                            result = new DateTime(result.Year, ((DateTime)monthEntry.Value).Month, 1, this.hour, 0, 0);
                        }

                        KeyValuePair<int, object> dayEntry = ParamList.Find((KeyValuePair<int, object> d) => d.Key == 60048);
                        if (!dayEntry.Equals(default(KeyValuePair<int, object>)))
                        {
                            // Year, month and day are applied in that order, and each step keeps
                            // the parts set before it.
                            result = new DateTime(result.Year, result.Month, ((DateTime)dayEntry.Value).Day, this.hour, 0, 0);
                        }
                    }
                    break;
            }

            return result;
        }
    }
}
