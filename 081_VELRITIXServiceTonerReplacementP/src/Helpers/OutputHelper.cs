/*
 * Fills the sections of a prediction output object from analysis results that the caller has
 * already computed. Each public static method writes one part: confidence bounds, the toner
 * replacement history, statistics over that history, daily change statistics, an input summary and
 * debug lists. BuildTonerReplacementStats reads output.TonerReplacementHistory, so
 * BuildTonerReplacementHistory must run on the same output first, or the Count access throws. The
 * history builder combines replacements supplied by the caller with ones inferred from day-to-day
 * toner serial number changes. It also removes supplied replacements that span a level rise where
 * the serial number stayed the same.
 */
using VELRITIX.Utility.DomainModel.TonerReplacementPrediction;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Service.TonerReplacementPrediction.Helpers
{
    public class OutputHelper
    {
        /// <summary>
        /// Adds prediction interval to prediction output.
        /// </summary>
        /// <param name="output">Prediction output.</param>
        /// <param name="predictionResult">Tuple<predictedDate, low, high>.</param>
        public static void BuildConfidenceInterval(PredictionOutput output, Tuple<DateTime, int, int> predictionResult)
        {
            // Only the low and high bounds (Item2 and Item3) are copied into the output; the
            // predicted date in Item1 is not read here.
            output.ConfidenceInterval = new ConfidenceInterval()
            {
                Low = predictionResult.Item2,
                High = predictionResult.Item3
            };
        }

        /// <summary>
        /// Adds toner replacement history to prediction output.
        /// </summary>
        /// <param name="output">Prediction output</param>
        /// <param name="adjustedTonerHistory">Adjusted toner history without noises</param>
        /// <param name="deviceCounterHistory">Tuple<date, counter>. Counter could be null</param>
        /// <param name="tonerReplacementHistory">Tuple<beforeReplacementDate, tonerLevelBeforeReplacement, counterBeforeReplacement, afterReplacementDate, tonerLevelAfterReplacement, counterAfterReplacement>. BeforReplacement/AfterReplacement counter could be null</param>
        /// <param name="tonerNameAndSerialNumberHistory">SortedDictionary<date, Tuple<replacementDate, toner name, toner serial number>></param>
        public static void BuildTonerReplacementHistory(
            PredictionOutput output,
            SortedDictionary<DateTime, ushort> adjustedTonerHistory,
            IList<Tuple<DateTime, uint?>> deviceCounterHistory,
            IList<Tuple<DateTime, ushort, uint?, DateTime, ushort, uint?>> tonerReplacementHistory,            
            SortedDictionary<DateTime, Tuple<DateTime, string, string>> tonerNameAndSerialNumberHistory)
        {
            // Any history already on the output is replaced, so calling this twice does not append
            // records twice.
            output.TonerReplacementHistory = new List<TonerReplacementMetrics>();
            foreach (var metrics in tonerReplacementHistory)
            {
                // The names and serials stay empty strings when no serial number entry exists for
                // that day.
                var tonerNameBeforeReplacement = "";
                var tonerSerialNumberBeforeReplacement = "";
                var tonerNameAfterReplacement = "";
                var tonerSerialNumberAfterReplacement = "";
                // The lookup uses the date part of the timestamp, so it only finds keys stored as
                // midnight of that day.
                if (tonerNameAndSerialNumberHistory.ContainsKey(metrics.Item1.Date))
                {
                    tonerNameBeforeReplacement = tonerNameAndSerialNumberHistory[metrics.Item1.Date].Item2;
                    tonerSerialNumberBeforeReplacement = tonerNameAndSerialNumberHistory[metrics.Item1.Date].Item3;
                }
                // The record after the replacement uses the name and serial found for the day of
                // Item4, which can differ from the one found for Item1.
                if (tonerNameAndSerialNumberHistory.ContainsKey(metrics.Item4.Date))
                {
                    tonerNameAfterReplacement = tonerNameAndSerialNumberHistory[metrics.Item4.Date].Item2;
                    tonerSerialNumberAfterReplacement = tonerNameAndSerialNumberHistory[metrics.Item4.Date].Item3;
                }
                // The before and at-replacement halves map Item1 to Item3 and Item4 to Item6. The
                // counters are nullable and are copied unchanged, including null.
                output.TonerReplacementHistory.Add(new TonerReplacementMetrics
                {
                    MetricsBeforeReplacement = new BaseMetrics
                    {
                        Timestamp = metrics.Item1,
                        TonerLevel = metrics.Item2,
                        DeviceCounter = metrics.Item3,
                        TonerName = tonerNameBeforeReplacement,
                        TonerSerialNumber = tonerSerialNumberBeforeReplacement
                    },
                    MetricsAtReplacement = new BaseMetrics
                    {
                        Timestamp = metrics.Item4,
                        TonerLevel = metrics.Item5,
                        DeviceCounter = metrics.Item6,
                        TonerName = tonerNameAfterReplacement,
                        TonerSerialNumber = tonerSerialNumberAfterReplacement
                    }
                });
            }

            // <filter_after_stage_1> include replacements detected by toner serial number changes in the replacement history
            var prevTonerName = tonerNameAndSerialNumberHistory.Count > 0 ? tonerNameAndSerialNumberHistory.First().Value.Item2 : "";
            // All three "previous" values start from the first entry in date order. In the first
            // loop pass that entry is compared with itself, so its serial number matches and it
            // can only reach the removal branch. That branch then needs a one-day gap, which is
            // impossible for the same key.
            var prevTonerSerialNumber = tonerNameAndSerialNumberHistory.Count > 0 ? tonerNameAndSerialNumberHistory.First().Value.Item3 : "";
            var prevTime = tonerNameAndSerialNumberHistory.Count > 0 ? tonerNameAndSerialNumberHistory.First().Key : DateTime.MinValue;
            
            // SortedDictionary enumerates in ascending date order, so each entry is compared with
            // the entry just before it.
            foreach (var entry in tonerNameAndSerialNumberHistory)
            {
                // When either serial is empty, the pair is skipped. The current entry still
                // becomes "previous", so one blank serial suppresses the checks on both sides of
                // it.
                if (!string.IsNullOrEmpty(entry.Value.Item3) && !string.IsNullOrEmpty(prevTonerSerialNumber))
                {
                    // if toner is replaced
                    if (entry.Value.Item3 != prevTonerSerialNumber)
                    {
                        // add a record of replacement into toner history if toner level could increased
                        if ((entry.Key - prevTime).Days == 1 && 
                            adjustedTonerHistory.ContainsKey(prevTime) &&
                            adjustedTonerHistory.ContainsKey(entry.Key) &&
                            adjustedTonerHistory[prevTime] < adjustedTonerHistory[entry.Key])
                        {
                            // A replacement is inferred only when the two entries are 1 day apart
                            // by TimeSpan.Days, which means at least 24 hours and less than 48.
                            // Both days must also have an adjusted level, and the level must have
                            // risen. Example: serial "A" at level 5 on one day and serial "B" at
                            // level 95 on the next qualifies.
                            bool existed = false;
                            // Any existing record whose before or at-replacement date equals
                            // either of the two days blocks the inferred record, so a replacement
                            // already supplied for that window is not added a second time.
                            foreach (var metrics in output.TonerReplacementHistory)
                            {
                                // Only the stored timestamps are reduced to their date; prevTime
                                // and entry.Key are compared as they are.
                                if (metrics.MetricsBeforeReplacement.Timestamp.Date == prevTime
                                    || metrics.MetricsBeforeReplacement.Timestamp.Date == entry.Key
                                    || metrics.MetricsAtReplacement.Timestamp.Date == prevTime
                                    || metrics.MetricsAtReplacement.Timestamp.Date == entry.Key)
                                {
                                    existed = true;
                                }
                            }
                            if (!existed)
                            {
                                // Counters stay null when no counter reading exists for that day.
                                // If several readings fall on the same day, the last one in the
                                // list wins.
                                uint? counterPrevTime = null;
                                uint? counterEntryTime = null;
                                foreach (var counter in deviceCounterHistory)
                                {
                                    if (counter.Item1.Date == prevTime)
                                    {
                                        counterPrevTime = counter.Item2;
                                    }
                                    if (counter.Item1.Date == entry.Key)
                                    {
                                        counterEntryTime = counter.Item2;
                                    }
                                }
                                // The list is rebuilt instead of inserted into in place, because
                                // the existing list is being enumerated in the loop below.
                                var originalTonerReplacementHistory = new List<TonerReplacementMetrics>();
                                bool isAlreadyAdded = false;
                                var newMetrics = new TonerReplacementMetrics
                                {
                                    MetricsBeforeReplacement = new BaseMetrics
                                    {
                                        Timestamp = prevTime,
                                        TonerLevel = adjustedTonerHistory[prevTime],
                                        DeviceCounter = counterPrevTime,
                                        TonerName = prevTonerName,
                                        TonerSerialNumber = prevTonerSerialNumber
                                    },
                                    MetricsAtReplacement = new BaseMetrics
                                    {
                                        Timestamp = entry.Key,
                                        TonerLevel = adjustedTonerHistory[entry.Key],
                                        DeviceCounter = counterEntryTime,
                                        TonerName = entry.Value.Item2,
                                        TonerSerialNumber = entry.Value.Item3,
                                    }
                                };
                                // The new record goes just before the first record whose
                                // before-replacement date is later than entry.Key. If no such
                                // record exists, it is appended at the end. The flag keeps it from
                                // being inserted more than once.
                                foreach (var metrics in output.TonerReplacementHistory)
                                {
                                    if (entry.Key < metrics.MetricsBeforeReplacement.Timestamp.Date && !isAlreadyAdded)
                                    {
                                        originalTonerReplacementHistory.Add(newMetrics);
                                        isAlreadyAdded = true;
                                    }
                                    originalTonerReplacementHistory.Add(metrics);
                                }
                                if (!isAlreadyAdded)
                                {
                                    originalTonerReplacementHistory.Add(newMetrics);
                                }
                                // The rebuilt list replaces the output list, and later passes of
                                // the outer loop read this new list.
                                output.TonerReplacementHistory = originalTonerReplacementHistory;
                            }
                        }
                    }
                    // if toner is not replaced
                    else
                    {
                        // Remove toner history if toner is not been replaced but toner level increased
                        if ((entry.Key - prevTime).Days == 1 &&
                            adjustedTonerHistory.ContainsKey(prevTime) &&
                            adjustedTonerHistory.ContainsKey(entry.Key) &&
                            adjustedTonerHistory[prevTime] < adjustedTonerHistory[entry.Key])
                        {
                            // With an unchanged serial, a level rise is not treated as a
                            // replacement. Only records that start on exactly the earlier day and
                            // end on exactly the later day are removed.
                            output.TonerReplacementHistory.RemoveAll(
                                metrics => metrics.MetricsBeforeReplacement.Timestamp.Date == prevTime && metrics.MetricsAtReplacement.Timestamp.Date == entry.Key);
                        }
                    }
                }
                // These values update for every entry, including ones skipped above. The next
                // comparison always uses the immediately preceding day in the serial history.
                prevTonerName = entry.Value.Item2;
                prevTonerSerialNumber = entry.Value.Item3;
                prevTime = entry.Key;
            }
            // </filter_after_stage_1>
        }

        /// <summary>
        /// Adds toner replacement statistic to prediction output.
        /// </summary>
        /// <param name="output">Prediction output.</param>
        public static void BuildTonerReplacementStats(PredictionOutput output)
        {
            // With n replacement records, days gets n-1 values, pages gets at most n-1 values, and
            // levels gets n values.
            var daysBetweenReplacements = new List<double>();
            var pagesBetweenReplacements = new List<double>();
            var levelBeforeReplacements = new List<double>();


            for (int i = 0; i < output.TonerReplacementHistory.Count; i++)
            {
                if (i > 0)
                {
                    // Gaps are measured between consecutive at-replacement timestamps in list
                    // order, as whole days truncated by TimeSpan.Days. Example: replacements on
                    // day 0, day 30 and day 65 give gaps of 30 and 35.
                    daysBetweenReplacements.Add((output.TonerReplacementHistory[i].MetricsAtReplacement.Timestamp - output.TonerReplacementHistory[i - 1].MetricsAtReplacement.Timestamp).Days);
                    var previousCounter = output.TonerReplacementHistory[i - 1].MetricsAtReplacement.DeviceCounter;
                    var currentCounter = output.TonerReplacementHistory[i].MetricsAtReplacement.DeviceCounter;
                    // A pair is skipped when either counter is null, so pages can have fewer
                    // entries than days.
                    if (previousCounter != null && currentCounter != null)
                    {
                        // The subtraction is done in double, so a counter that went down (for
                        // example after a reset) gives a negative value instead of wrapping.
                        pagesBetweenReplacements.Add((double)currentCounter.Value - previousCounter.Value);
                    }
                }
                // Each record contributes its toner level from just before the replacement,
                // including the first record.
                levelBeforeReplacements.Add(output.TonerReplacementHistory[i].MetricsBeforeReplacement.TonerLevel);
            }
            // GetStatistics returns zeros for an empty list, which happens when there are fewer
            // than two replacements. Count is taken from the list itself.
            var daysStats = StatsHelper.GetStatistics(daysBetweenReplacements);
            output.StatsOfDaysBetweenReplacements = new Statistics()
            {
                Count = daysBetweenReplacements.Count,
                Minimum = daysStats.Item1,
                Maximum = daysStats.Item2,
                Mean = daysStats.Item3,
                SD = daysStats.Item4,
                Median = daysStats.Item5
            };
            var pagesStats = StatsHelper.GetStatistics(pagesBetweenReplacements);
            output.StatsOfPagesBetweenReplacements = new Statistics()
            {
                Count = pagesBetweenReplacements.Count,
                Minimum = pagesStats.Item1,
                Maximum = pagesStats.Item2,
                Mean = pagesStats.Item3,
                SD = pagesStats.Item4,
                Median = pagesStats.Item5
            };
            var levelStats = StatsHelper.GetStatistics(levelBeforeReplacements);
            output.StatsOfLevelBeforeReplacements = new Statistics()
            {
                Count = levelBeforeReplacements.Count,
                Minimum = levelStats.Item1,
                Maximum = levelStats.Item2,
                Mean = levelStats.Item3,
                SD = levelStats.Item4,
                Median = levelStats.Item5
            };
        }


        /// <summary>
        /// Adds daily change statistic to prediction output.
        /// </summary>
        /// <param name="output">Prediction output.</param>
        public static void BuildDailyChangeStats(
            PredictionOutputWithDebugInfo output,
            int dailyTonerLevelChangeCount, double dailyTonerLevelChangeMean, double dailyTonerLevelChangeSD, double dailyTonerLevelChangeMinimum, double dailyTonerLevelChangeMaximum, double dailyTonerLevelChangeMedian,
            int dailyCounterChangeCount, double dailyCounterChangeMean, double dailyCounterChangeSD, double dailyCounterChangeMinimum, double dailyCounterChangeMaximum, double dailyCounterChangeMedian)
        {
            // Each NaN input becomes 0m. Other values are cast to decimal, and that cast throws
            // OverflowException for infinity or values outside the decimal range.
            output.StatsOfDailyTonerLevelChange = new Statistics()
            {
                Count = dailyTonerLevelChangeCount,
                Minimum = double.IsNaN(dailyTonerLevelChangeMinimum) ? 0m : (decimal)dailyTonerLevelChangeMinimum,
                Maximum = double.IsNaN(dailyTonerLevelChangeMaximum) ? 0m : (decimal)dailyTonerLevelChangeMaximum,
                Mean = double.IsNaN(dailyTonerLevelChangeMean) ? 0m : (decimal)dailyTonerLevelChangeMean,
                SD = double.IsNaN(dailyTonerLevelChangeSD) ? 0m : (decimal)dailyTonerLevelChangeSD,
                Median = double.IsNaN(dailyTonerLevelChangeMedian) ? 0m : (decimal)dailyTonerLevelChangeMedian,
            };
            // The counter statistics use the same NaN-to-zero mapping as the toner level
            // statistics above.
            output.StatsOfDailyCounterChange = new Statistics()
            {
                Count = dailyCounterChangeCount,
                Minimum = double.IsNaN(dailyCounterChangeMinimum) ? 0m : (decimal)dailyCounterChangeMinimum,
                Maximum = double.IsNaN(dailyCounterChangeMaximum) ? 0m : (decimal)dailyCounterChangeMaximum,
                Mean = double.IsNaN(dailyCounterChangeMean) ? 0m : (decimal)dailyCounterChangeMean,
                SD = double.IsNaN(dailyCounterChangeSD) ? 0m : (decimal)dailyCounterChangeSD,
                Median = double.IsNaN(dailyCounterChangeMedian) ? 0m : (decimal)dailyCounterChangeMedian,
            };
        }

        /// <summary>
        /// Adds summary of input to prediction output.
        /// </summary>
        /// <param name="output">Prediction output.</param>
        /// <param name="initialReading">Tuple<timestamp, filled toner level, counter reading>.</param>
        /// <param name="lastReading">Tuple<timestamp, filled toner level, counter reading>.</param>
        /// <param name="noiseRatio">Ratio of noises detected.</param>
        /// <param name="dataPointDensity">Percentage of days that has valid data entries.</param>
        /// <param name="missingDataPointSummary">Dictionary<lengthOfConsecutiveDaysMissing, occurance>.</param>
        public static void BuildInputSummary(
            PredictionOutput output,
            Tuple<DateTime, ushort, uint?> initialReading,
            Tuple<DateTime, ushort, uint?> lastReading,
            double noiseRatio,
            double dataPointDensity,
            IDictionary<uint, uint> missingDataPointSummary)
        {
            // Only the timestamp, level and counter are set on these metrics; the toner name and
            // serial number are left unset. The ratio and density are cast to decimal and are not
            // rescaled.
            output.InputSummary = new InputSummary()
            {
                InitialMetrics = new BaseMetrics()
                {
                    Timestamp = initialReading.Item1,
                    TonerLevel = initialReading.Item2,
                    DeviceCounter = initialReading.Item3
                },
                LastMetrics = new BaseMetrics()
                {
                    Timestamp = lastReading.Item1,
                    TonerLevel = lastReading.Item2,
                    DeviceCounter = lastReading.Item3
                },
                NoiseRatio = (decimal)noiseRatio,
                DataPointDensity = (decimal)dataPointDensity,
                MissingDataPointSummary = new List<MissingInputSummary>()
            };
            // Each dictionary entry becomes one item, in the dictionary's enumeration order.
            // Example: key 3 with value 2 means that a run of 3 missing days occurred twice.
            foreach (KeyValuePair<uint, uint> missing in missingDataPointSummary)
            {
                output.InputSummary.MissingDataPointSummary.Add(new MissingInputSummary()
                {
                    ConsecutiveDaysMissing = missing.Key,
                    OccurrenceCount = missing.Value
                });
            }
        }

        /// <summary>
        /// Adds debug info to prediction output.
        /// </summary>
        /// <param name="output">Prediction output.</param>
        /// <param name="duplicateTonerEntries">List<Tuple<timestamp, tonerLevel>.</param>
        /// <param name="duplicateCounterEntries">List<Tuple<timestamp, counter>.</param>
        public static void BuildDebugInfo(
            PredictionOutputWithDebugInfo output,
            IList<Tuple<DateTime, ushort>> duplicateTonerEntries,
            IList<Tuple<DateTime, uint>> duplicateCounterEntries,
            IList<Tuple<DateTime, ushort>> invalidTonerEntries,
            IList<Tuple<DateTime, uint>> invalidCounterEntries,
            List<Tuple<DateTime, ushort, string>> removedTonerEntries,
            List<Tuple<DateTime, uint, string>> removedCounterEntries)
        {
            // Each list is copied into a new List, so changes the caller makes to its lists
            // afterwards do not show up in the output. A null argument throws
            // ArgumentNullException.
            output.DuplicateTonerEntries = new List<Tuple<DateTime, ushort>>(duplicateTonerEntries);
            output.DuplicateCounterEntries = new List<Tuple<DateTime, uint>>(duplicateCounterEntries);
            output.InvalidTonerEntries = new List<Tuple<DateTime, ushort>>(invalidTonerEntries);
            output.InvalidCounterEntries = new List<Tuple<DateTime, uint>>(invalidCounterEntries);
            output.RemovedTonerEntries = new List<Tuple<DateTime, ushort, string>>(removedTonerEntries);
            output.RemovedCounterEntries = new List<Tuple<DateTime, uint, string>>(removedCounterEntries);
        }
    }
}
