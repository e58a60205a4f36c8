/*
 * Turns one device-list filter into a piece of an SQL WHERE clause and a matching array of
 * parameters. GetCustomSearchQueryPart writes the text, with placeholders named filterName plus a
 * running index. CreateCustomSearchQueryParameters builds values under the same names, so a caller
 * runs both for one filter from the same starting index. Date columns compare against noon of the
 * current UTC day moved by a whole number of days. The enrollment column compares a certificate
 * count with zero, and the settings column is matched case-insensitively with LIKE patterns.
 */
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.DataAccess.Data.Device.QueryBuilders;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.Search;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;

namespace VELRITIX.DataAccess.Data.Device.Helpers
{
    /// <summary>
    /// Any use of this class produces an obsolete warning that points to
    /// ConstraintPartQueryBuilder.
    /// </summary>
    [Obsolete($"This class is obsolete. Use \"{nameof(ConstraintPartQueryBuilder)}\" instead")]
    public static class CustomConstraintBuilder
    {
        /// <summary>
        /// Columns listed as supported here; in both methods below, a column without its own case
        /// produces only the operation text and no parameters.
        /// </summary>
        public static ColumnsTypes[] SupportedCustomConstraintColumns = [
            ColumnsTypes.LastAnsweredTimestamp, 
            ColumnsTypes.DeviceSettings, 
            ColumnsTypes.LastTimeSeen, 
            ColumnsTypes.LastSyncSettingsTime,
            ColumnsTypes.EnrollmentStatus
            ];

        public static string GetCustomSearchQueryPart(Filter<ColumnsTypes> filter, string operation, string filterName, ref int index)
        {
            var sb = new StringBuilder();
            var columnType = filter.Property;

            switch (columnType)
            {
                case ColumnsTypes.LastAnsweredTimestamp:
                case ColumnsTypes.LastTimeSeen:
                case ColumnsTypes.LastSyncSettingsTime:
                case ColumnsTypes.ApproximateBatteryExpirationDate:
                case ColumnsTypes.CertExpirationDate:
                    {
                        // The database column name can depend on the condition as well as on the
                        // column.
                        var dbColumnName = ColumnIdToDbNameConverter.MapFilterColumn(filter.Property, filter.Condition);

                        sb.Append($"\"{dbColumnName}\"");

                        switch (filter.Condition)
                        {
                            // EmptyOnly leaves only the quoted column name in front of operation.
                            case Condition.EmptyOnly:
                                break;
                            case Condition.EqualTo:
                                {
                                    // EqualTo is a half-open range between two placeholders, so it
                                    // uses two index values; the parameter method fills them with
                                    // bounds one day apart.
                                    sb.Append($" >= @{filterName}{index}");
                                    index++;
                                    sb.Append($" AND \"{dbColumnName}\" < @{filterName}{index} ");
                                    break;
                                }
                            case Condition.LessOrEqual:
                                {
                                    // LessOrEqual writes a strict less-than against the single
                                    // parameter.
                                    sb.Append($" < @{filterName}{index} ");
                                    break;
                                }
                            case Condition.MoreOrEqual:
                                {
                                    // MoreOrEqual writes a strict greater-than; the parameter
                                    // method moves its bound one extra day forward.
                                    sb.Append($" > @{filterName}{index} ");
                                    break;
                                }
                            case Condition.GreaterOrEqual:
                                {
                                    sb.Append($" >= @{filterName}{index} ");
                                    break;
                                }
                            case Condition.LessOrEqualOrEmpty:
                                {
                                    // LessOrEqualOrEmpty is inclusive, and its value comes from
                                    // the ordinary single-value path in the parameter method.
                                    sb.Append($" <= @{filterName}{index} ");
                                    break;
                                }
                        }
                        break;
                    }
                case ColumnsTypes.EnrollmentStatus:
                {
                        // No placeholder is written here: the value Enrolled selects a positive
                        // enrolled_certificates_count, and any other value selects a count of
                        // zero.
                        sb.AppendFormat("\"enrolled_certificates_count\" {0} 0 " , filter.Value == "Enrolled" ? ">" : "=");
                        break;
                    }
                case ColumnsTypes.DeviceSettings:
                    {
                        HandleTextOnlyConstraintCase(filter, index, filterName, ref sb);
                        break;
                    }
                default:
                    // do not generate anything - empty query
                    break;
            }


            // Operation is appended and index advanced even when the switch wrote nothing, as in
            // the default case.
            sb.Append(operation);
            index++;

            return sb.ToString();
        }

        /// <summary>
        /// Builds the values for the placeholders written by GetCustomSearchQueryPart, naming each
        /// one filterName plus index and advancing index once for each value.
        /// </summary>
        public static IDbDataParameter[] CreateCustomSearchQueryParameters(IDbController dbController, Filter<ColumnsTypes> filter, string filterName, ref int index)
        {
            var dataParams = new List<IDbDataParameter>();

            var columnType = filter.Property;

            switch (columnType)
            {
                case ColumnsTypes.LastAnsweredTimestamp:
                case ColumnsTypes.LastTimeSeen:
                case ColumnsTypes.LastSyncSettingsTime:
                case ColumnsTypes.ApproximateBatteryExpirationDate:
                case ColumnsTypes.CertExpirationDate:
                    {
                        // The filter value is a signed day offset from today; if it does not parse
                        // as an integer, no parameter is created for these date columns.
                        if (int.TryParse(filter.Value, out int daysFromToday))
                        {
                            var utcNow = DateTime.UtcNow;
                            // Anchors at noon of the current UTC day, built from date parts so the
                            // time of day is dropped. Example: offset 5 at 08:30 gives noon five
                            // days later, and offset -2 gives noon two days earlier.
                            var targetDate = new DateTime(utcNow.Year, utcNow.Month, utcNow.Day, 12, 0, 0).AddDays(daysFromToday);
                            if (daysFromToday <= 0 && filter.Condition == Condition.LessOrEqual)
                            {
                                // today (aka days requested <= 0) with condition less or equal should include all dates, including empty ones
                                // initially did it over SQL, with  OR IS NULL constraint, but it slowed down query and firebird couldn't use indices properly
                                // so, changed equal date to daysFromToday based one to min possible date, which will simply fire up the same query as OR IS NULL constraint
                                targetDate = SqlDateTime.MinValue.Value;
                            }
                            else if (filter.Condition == Condition.MoreOrEqual)
                            {
                                // Why plus one day?
                                // We expire today's LastAnsweredTimestamp. E.g., server came up this morning, lastansweredtimestamp is today but later in the day
                                // Expiration criteria should be "X" days of lastansweredtimestamp expiration.
                                // Its ok to include older lastansweredtimestamp values since they would return devices that
                                // should been expired today.
                                // So here we expire today's devices in the morning and not wait until next day devices.
                                targetDate = targetDate.AddDays(1);
                            }

                            // EqualTo adds two values, lower bound first, to match the two
                            // placeholders of the range. The upper bound is the target plus one
                            // day, so offset 3 gives noon in three days and noon in four days.
                            if (filter.Condition == Condition.EqualTo)
                            {
                                if (daysFromToday <= 0)
                                {
                                    // A zero or negative offset replaces the lower bound with the
                                    // smallest SQL datetime, so the range reaches back to the
                                    // earliest value.
                                    dataParams.Add(dbController.CreateParameter($"{filterName}{index}", SqlDateTime.MinValue.Value));
                                    index++;
                                }
                                else
                                {
                                    dataParams.Add(dbController.CreateParameter($"{filterName}{index}", targetDate));
                                    index++;
                                }

                                dataParams.Add(dbController.CreateParameter($"{filterName}{index}", targetDate.AddDays(1)));
                                index++;
                            }
                            else
                            {
                                dataParams.Add(dbController.CreateParameter($"{filterName}{index}", targetDate));
                                index++;
                            }
                        }

                        break;
                    }
                case ColumnsTypes.EnrollmentStatus:
                {
                        // Adds a parameter holding zero and advances index.
                        dataParams.Add(dbController.CreateParameter($"{filterName}{index}", 0));
                        index++;
                        break;
                    }
                case ColumnsTypes.DeviceSettings:
                    {
                        // Conditions that have no pattern return null, and then no parameter is
                        // added.
                        var value = GetTextConstraintValue(filter.Condition, filter.Value);

                        if (value != null)
                        {
                            dataParams.Add(dbController.CreateParameter($"{filterName}{index}", value));
                            index++;
                        }

                        break;
                    }
            }

            return dataParams.ToArray();
        }

        /// <summary>
        /// Turns the filter text into a lowercase LIKE pattern that uses a double quote as the
        /// delimiter. StartsWith puts the quote before the value, EndsWith puts it after, and
        /// EqualTo and NotEqual put it on both sides. Example: abc with EqualTo gives %"abc"%.
        /// </summary>
        private static string? GetTextConstraintValue(Condition filterCondition, string filterValue)
        {
            string? value = null;

            switch (filterCondition)
            {
                case Condition.Contains:
                case Condition.DoesNotContain:
                    // ToLower is called on filterValue, so a null value throws here.
                    value = $"%{filterValue.ToLower()}%";
                    break;
                case Condition.StartsWith:
                    value = $"%\"{filterValue.ToLower()}%";
                    break;
                case Condition.EndsWith:
                    value = $"%{filterValue.ToLower()}\"%";
                    break;
                case Condition.EqualTo:
                case Condition.NotEqual:
                    value = $"%\"{filterValue.ToLower()}\"%";
                    break;
            }

            return value;
        }

        /// <summary>
        /// Appends a lowercased LIKE test on the settings column in parentheses, using the single
        /// placeholder at index without changing index. The parentheses keep the inner OR from
        /// mixing with the operation text that follows.
        /// </summary>
        private static void HandleTextOnlyConstraintCase(Filter<ColumnsTypes> filter, int index, string filterName, ref StringBuilder sb)
        {
            var dbColumnName = ColumnIdToDbNameConverter.MapFilterColumn(filter.Property, filter.Condition);
                  
            // A column that maps to an empty name adds nothing, so only operation is left for this
            // filter.
            if(dbColumnName != string.Empty)
            {
                sb.Append($"(LOWER(\"{dbColumnName}\")");

                switch (filter.Condition)
                {
                    case Condition.Contains:
                    {
                        sb.Append($" LIKE @{filterName}{index} ");
                        break;
                    }
                    case Condition.DoesNotContain:
                    {
                        // Rows with a null column also count as not containing the text.
                        sb.Append($" IS NULL OR LOWER(\"{dbColumnName}\") NOT LIKE @{filterName}{index} ");
                        break;
                    }
                    case Condition.EqualTo:
                    {
                        if(string.IsNullOrEmpty(filter.Value))
                        {
                            // An empty value also accepts null columns, and the LIKE test that
                            // follows is not lowercased.
                            sb.Append($" IS NULL OR \"{dbColumnName}\" ");
                        }

                        sb.Append($" LIKE @{filterName}{index} ");
                        break;
                    }
                    case Condition.NotEqual:
                    {
                        if (string.IsNullOrEmpty(filter.Value))
                        {
                            // With an empty value, the column must be non-null and must not match
                            // the pattern.
                            sb.Append($" IS NOT NULL AND \"{dbColumnName}\" NOT LIKE @{filterName}{index} ");
                        }
                        else
                        {
                            sb.Append($" IS NULL OR LOWER(\"{dbColumnName}\") NOT LIKE @{filterName}{index} ");
                        }

                       break;
                    }
                    case Condition.StartsWith:
                    {
                        sb.Append($" LIKE @{filterName}{index} ");
                        break;
                    }
                    case Condition.EndsWith:
                    {
                        sb.Append($" LIKE @{filterName}{index} ");
                        break;
                    }
                }

                sb.Append(") ");
            }
        }
    }
}
