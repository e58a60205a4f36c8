/*
 * Predicts when a toner cartridge runs empty by projecting a linear decline of its level. Readings
 * are cleaned and checked, preprocessed, and passed through the base model's simulation and linear
 * projection inherited from TonerReplacementPredictionModel. Calculate drives that pipeline and
 * leaves its results in shared inherited state such as DateOfEmpty, DateOfLow, PagesToEmpty and
 * LinearPredictionLevelChanges. Predict and PredictDebug read that state back into output objects.
 * GetConfidenceLevels backtests the model by replaying the history up to each detected replacement
 * and measuring how far the projection lands from the real readings.
 */
using VELRITIX.Service.TonerReplacementPrediction.Abstract;
using VELRITIX.Service.TonerReplacementPrediction.Helpers;
using VELRITIX.Utility.DomainModel.TonerReplacementPrediction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VELRITIX.Service.TonerReplacementPrediction.Components
{
    public class TonerReplacementLinearPredictionModel : TonerReplacementPredictionModel
    {
        public TonerReplacementLinearPredictionModel()
        {
            // Registers four _samplingFactors entries, keyed by pairs that all end in -1, each
            // mapped to the same value pair.
            _samplingFactors.Add(new Tuple<short, short>(-6, -1), new Tuple<short, short>(-15, 65));
            _samplingFactors.Add(new Tuple<short, short>(-10, -1), new Tuple<short, short>(-15, 65));
            _samplingFactors.Add(new Tuple<short, short>(-17, -1), new Tuple<short, short>(-15, 65));
            _samplingFactors.Add(new Tuple<short, short>(-24, -1), new Tuple<short, short>(-15, 65));
        }

        /// <summary>
        /// Measures the offset against the date of the last stored toner reading.
        /// </summary>
        private int GetLinearLevelChangeOffset()
        {
            return GetLinearLevelChangeOffset(_tonerHistory.Keys.Last());
        }

        /// <summary>
        /// Returns a signed day count between the last actual toner reading and the point where the
        /// linear projection matches that reading's level. It needs _tonerHistory and
        /// LinearPredictionLevelChanges to be filled by an earlier prediction run.
        /// </summary>
        private int GetLinearLevelChangeOffset(DateTime actualDate)
        {
            DateTime firstTonerChange = _tonerHistory.Keys.First();
            DateTime tonerActualDate = _tonerHistory.Keys.Last();
            int linearLevelChangeOffset = 0;

            // Walks back from the end of the projection to the last entry that carries a level,
            // skipping entries whose Item3 is null.
            int linearLevelChangeIndex = LinearPredictionLevelChanges.Count - 1;
            while (linearLevelChangeIndex >= 0 && LinearPredictionLevelChanges[linearLevelChangeIndex].Item3 == null)
            {
                linearLevelChangeIndex--;
            }

            DateTime linearAdjustedTonerDate = LinearPredictionLevelChanges[linearLevelChangeIndex].Item1;
            double linearAdjustedTonerLevel = LinearPredictionLevelChanges[linearLevelChangeIndex].Item3.Value;
            ushort actualTonerLevel = _tonerHistory.Values.Last().Item2;

            // When the projected level equals the actual level exactly, the offset is the day gap
            // between the two dates.
            if (actualTonerLevel == linearAdjustedTonerLevel)
            {
                linearLevelChangeOffset = (linearAdjustedTonerDate - tonerActualDate).Days;
            }
            else if (linearAdjustedTonerLevel < actualTonerLevel)
            {
                // The projection has already fallen below the actual level, so the search goes
                // backwards for an earlier projected point that was still above an actual reading.
                List<Tuple<DateTime, ushort>> actualTonerHistory = _tonerHistory.Values.ToList();
                int matchIndex = actualTonerHistory.Count - 1;
                int linearIndex = linearLevelChangeIndex - 1;

                for (; matchIndex >= 0; matchIndex--)
                {
                    double actualLevel = actualTonerHistory[matchIndex].Item2;

                    // The inner search restarts for each actual reading and stops at the first
                    // earlier projection entry whose level exceeds that reading; a hit on any
                    // reading ends the outer loop.
                    linearIndex = linearLevelChangeIndex - 1;
                    for (; linearIndex >= 0; linearIndex--)
                    {
                        if (LinearPredictionLevelChanges[linearIndex].Item3 != null && LinearPredictionLevelChanges[linearIndex].Item3 > actualLevel)
                        {
                            break;
                        }
                    }

                    if (linearIndex >= 0)
                    {
                        break;
                    }
                }

                // The offset uses the date of the matching projection entry, which is usually
                // earlier than the last reading, giving a negative count.
                linearLevelChangeOffset = (LinearPredictionLevelChanges[linearIndex].Item1 - tonerActualDate).Days;
            }
            else // linearAdjustedTonerLevel > actualTonerLevel
            {
                // The projection is still above the actual level, so days are stepped forward from
                // the last reading, adding LinearLevelChange each day until the level is no longer
                // above it. For example, with a projection of 30, an actual level of 25 and a
                // change of -2, the levels 28, 26 and 24 give an offset of 3.
                DateTime linearSimulatedDate = tonerActualDate;
                double linearSimulatedTonerLevel = linearAdjustedTonerLevel;

                do
                {
                    linearSimulatedDate = linearSimulatedDate.AddDays(1);
                    linearSimulatedTonerLevel += LinearLevelChange;
                }
                while (linearSimulatedTonerLevel > actualTonerLevel);

                linearLevelChangeOffset = (linearSimulatedDate - tonerActualDate).Days;
            }

            return linearLevelChangeOffset;
        }

        /// <summary>
        /// Backtests the linear model over the history. Each result holds the day offset or an
        /// error message, the averaged actual interval, and the offset divided by that interval.
        /// The details output maps dates to the raw, simulated and adjusted levels, followed by one
        /// projection column per backtest run.
        /// </summary>
        public List<Tuple<string, string, string>> GetConfidenceLevels(IEnumerable<Tuple<DateTime, ushort>> tonerHistory, IEnumerable<Tuple<DateTime, uint>> counterHistory, out Dictionary<DateTime, double?[]> details)
        {
            // These must come before all the other methods because lots of other methods use these data
            RemoveInvalidOrDuplicateTonerEntries(tonerHistory);
            RemoveInvalidOrDuplicateCounterEntries(counterHistory);
            ValidateInputs();

            DateTime firstTonerDate = _tonerHistory.Keys.First();
            double prevLevel = _tonerHistory.Values.First().Item2;
            ushort numberOfTonerReplacements = 0;

            // Identify the toner replacements
            List<DateTime> tonerReplacements = new List<DateTime>();
            foreach (KeyValuePair< DateTime, Tuple<DateTime, ushort>> entry in _tonerHistory)
            {
                // A rise of more than 60 between consecutive readings counts as a replacement,
                // dated one day before the reading that shows the rise.
                if (entry.Value.Item2 - prevLevel > 60)
                {
                    tonerReplacements.Add(entry.Key.AddDays(-1));
                    numberOfTonerReplacements++;
                }
                DateTime tonerTimestamp = entry.Key;
                prevLevel = entry.Value.Item2;
            }

            // At least three replacements are needed, because averaged intervals start only from
            // the third replacement.
            if (numberOfTonerReplacements < 3)
            {
                throw new NotEnoughTonerReplacementException(string.Format("There is not enough toner replacement for analysis. At least {0} toner replacements are needed; only {1} toner replacement(s) were identified.", 3, numberOfTonerReplacements));
            }

            // Identify the replacement intervals
            List<Tuple<DateTime, int>> tonerReplacementIntervals = new List<Tuple<DateTime, int>>();
            List<int> intervalList = new List<int>();
            // Each interval counts days inclusively, from the first reading or the previous
            // replacement. For example, replacements on days 9, 21 and 35 after a first reading on
            // day 0 give intervals of 10, 13 and 15.
            for (int i = 0; i < tonerReplacements.Count; i++)
            {
                if (i == 0)
                {
                    intervalList.Add((tonerReplacements[i] - _tonerHistory.Keys.First()).Days + 1);
                }
                else
                {
                    intervalList.Add((tonerReplacements[i] - tonerReplacements[i - 1]).Days + 1);
                }

                if (i >= 2)
                {
                    // From the third replacement on, each entry stores the rounded running mean of
                    // all intervals so far. In the example, the third replacement gets 13.
                    tonerReplacementIntervals.Add(new Tuple<DateTime, int>(tonerReplacements[i], Convert.ToInt32(Math.Round(intervalList.Average(), 0))));
                }
            }

            // Store the last reading as a pseudo toner replacement
            tonerReplacementIntervals.Add(new Tuple<DateTime, int>(_tonerHistory.Keys.Last(), Convert.ToInt32(Math.Round(intervalList.Average(), 0))));

            // Make a copy of the toner history
            SortedDictionary<DateTime, Tuple<DateTime, ushort>> sortedTonerHistory = new SortedDictionary<DateTime, Tuple<DateTime, ushort>>(_tonerHistory);

            // The inherited check on the replacement count is switched off while truncated
            // histories are processed, and switched back on before returning.
            BypassMinimumTonerReplacementCheck = true;
            List<Tuple<string, string, string>> confidenceLevels = new List<Tuple<string, string, string>>();
            details = new Dictionary<DateTime, double?[]>();
            details.Clear();

            // The final entry is the last reading stored as a pseudo replacement, so it only
            // serves as the cut-off for the previous run.
            for (int tonerIndex = 0; tonerIndex < tonerReplacementIntervals.Count - 1; tonerIndex++)
            {
                // _tonerHistory is rebuilt from the saved copy for each run and keeps only
                // readings up to the next replacement. This lets the projection be compared with
                // what really happened after that point.
                _tonerHistory.Clear();
                int offset = 0;
                foreach (KeyValuePair<DateTime, Tuple<DateTime, ushort>> entry in sortedTonerHistory)
                {
                    if (entry.Key <= tonerReplacementIntervals[tonerIndex + 1].Item1)
                    {
                        _tonerHistory.Add(entry.Key.AddDays(offset), new Tuple<DateTime, ushort>(entry.Value.Item1.AddDays(offset), entry.Value.Item2));
                    }
                }

                // The actual interval is the averaged interval stored with this replacement, not
                // the length of a single cycle.
                int actualInterval = tonerReplacementIntervals[tonerIndex].Item2;
                string predictedInterval = "";

                string confidenceLevel;

                try
                {
                    PreProcess();

                    // Store the pseudo toner replacement for use in the predictions
                    DateTime actualDate = tonerReplacementIntervals[tonerIndex].Item1;

                    bool dummy;
                    // Simulates level changes from the first reading to this replacement and runs
                    // the linear projection. Its return value is unused here, but the call fills
                    // LinearPredictionLevelChanges for the offset calculation.
                    IList<Tuple<DateTime, double>> simulatedLevelChanges = GetSimulatedLevelChanges(_tonerHistory.Keys.First(), actualDate);
                    Tuple<DateTime, int, int> prediction = GetLinearReplacementDatePrediction(simulatedLevelChanges, -1, out dummy);

                    // Any exception from preprocessing, simulation or the offset search is caught
                    // below, so a failed run still produces a result row.
                    int linearLevelChangeOffset = GetLinearLevelChangeOffset(actualDate);
                    confidenceLevel = linearLevelChangeOffset.ToString();

                    foreach (Tuple<DateTime, ushort?, double?, double?> reading in SimulatedLevelChanges)
                    {
                        DateTime trimmedDate = reading.Item1.AddDays(-offset);
                        if (!details.ContainsKey(trimmedDate))
                        {
                            // The array holds three fixed columns (raw, simulated, adjusted) plus
                            // one projection column per run, which is tonerIndex + 3. The largest
                            // tonerIndex, Count - 2, therefore lands on the last slot.
                            details.Add(trimmedDate, new double?[tonerReplacementIntervals.Count + 2]); // Include values for both raw and adjusted toner levels
                        }
                        details[trimmedDate][0] = reading.Item2;
                        details[trimmedDate][1] = reading.Item3;

                        if (AdjustedTonerHistory.ContainsKey(trimmedDate))
                        {
                            details[trimmedDate][2] = AdjustedTonerHistory[trimmedDate];
                        }
                    }

                    foreach (Tuple<DateTime, double?, double?> reading in LinearPredictionLevelChanges)
                    {
                        DateTime trimmedDate = reading.Item1.AddDays(-offset);
                        if (!details.ContainsKey(trimmedDate))
                        {
                            details.Add(trimmedDate, new double?[tonerReplacementIntervals.Count + 2]); // Include values for both raw and adjusted toner levels
                        }
                        // Each run writes only its own projection column, so columns from
                        // different runs can share a date row.
                        details[trimmedDate][tonerIndex + 3] = reading.Item3;
                    }

                    // The ratio compares the offset with the averaged interval. For example, an
                    // offset of 11 against an interval of 12 gives 0.92.
                    predictedInterval = Math.Round((double)linearLevelChangeOffset / actualInterval, 2).ToString();
                }
                catch (System.Exception ex)
                {
                    // On failure, the exception message takes the place of the offset, and the
                    // predicted interval stays an empty string.
                    confidenceLevel = ex.Message;
                }

                confidenceLevels.Add(new Tuple<string, string, string>(confidenceLevel, actualInterval.ToString(), predictedInterval));
            }

            BypassMinimumTonerReplacementCheck = false;
            return confidenceLevels;
        }

        protected override Tuple<DateTime, int, int> GetReplacementDatePrediction()
        {
            // Simulates over the span of the adjusted history and projects linearly from that; the
            // flag on sufficient decreases is not used.
            IList<Tuple<DateTime, double>> simulatedLevelChanges = GetSimulatedLevelChanges(AdjustedTonerHistory.Keys.First(), AdjustedTonerHistory.Keys.Last());

            bool sufficientLevelDecreases;

            return GetLinearReplacementDatePrediction(simulatedLevelChanges, -1, out sufficientLevelDecreases);
        }

        /// <summary>
        /// Cleaning, validation and preprocessing must run in this order before prediction, because
        /// each later step reads the inherited state the earlier ones fill.
        /// </summary>
        public override Tuple<DateTime, int, int> Calculate(IEnumerable<Tuple<DateTime, ushort>> tonerHistory, IEnumerable<Tuple<DateTime, uint>> counterHistory)
        {
            // These must come before all the other methods because lots of other methods use these data
            RemoveInvalidOrDuplicateTonerEntries(tonerHistory);
            RemoveInvalidOrDuplicateCounterEntries(counterHistory);
            ValidateInputs();
            PreProcess();

            Tuple<DateTime, int, int> replacementDatePrediction = GetReplacementDatePrediction();
            // The predicted date is moved to noon of its day; the two integers pass through
            // unchanged.
            Tuple<DateTime, int, int> dailyPrediction = new Tuple<DateTime, int, int>(replacementDatePrediction.Item1.Date.AddHours(12), replacementDatePrediction.Item2, replacementDatePrediction.Item3);

            // When the last reading is zero, the projection is overridden. Empty and low are both
            // set to noon today, pages to empty to zero, and a fixed tuple of -1 and 1 is
            // returned.
            if (IsLastLevelZero)
            {
                DateTime today = DateTime.Now.Date.AddHours(12);
                DateOfEmpty = today;
                DateOfLow = today;
                PagesToEmpty = 0u;
                return new Tuple<DateTime, int, int>(today, -1, 1);
            }

            return dailyPrediction;
        }

        /// <summary>
        /// Converts the device history into toner and counter series, runs Calculate, and copies
        /// the shared results into a PredictionOutput. Any exception turns the result into
        /// "Failure" with that exception's message.
        /// </summary>
        public override PredictionOutput Predict(string deviceId, string tonerColor, FullInput fullInput)
        {
            PredictionOutput predictionOutput = new PredictionOutput();

            List<Tuple<DateTime, ushort>> tonerHistory = new List<Tuple<DateTime, ushort>>();
            List<Tuple<DateTime, uint>> counterHistory = new List<Tuple<DateTime, uint>>();
            foreach (FullMetrics entry in fullInput.DeviceHistory)
            {
                tonerHistory.Add(new Tuple<DateTime, ushort>(entry.Timestamp, entry.TonerLevel));
                // Counter readings are added only when the entry has a counter, so the counter
                // series can be shorter than the toner series.
                if (entry.DeviceCounter != null)
                {
                    counterHistory.Add(new Tuple<DateTime, uint>(entry.Timestamp, entry.DeviceCounter.Value));
                }
                AddTonerNameAndSerialNumberToHistory(entry);
            }

            predictionOutput.Result = "Success";
            try
            {
                // A missing low setting falls back to 5.
                TonerLowSetting = fullInput.TonerLowSetting != null ? fullInput.TonerLowSetting.Value : (ushort)5;
                Tuple<DateTime, int, int> expectedExpirationInfo = Calculate(tonerHistory, counterHistory);

                predictionOutput.DateOfEmpty = DateOfEmpty;
                predictionOutput.DateOfLow = DateOfLow;
                if (PagesToEmpty != null)
                {
                    predictionOutput.PagesToEmpty = Convert.ToInt32(PagesToEmpty.Value);
                }
                // The last replacement found in the adjusted history supplies
                // LastTonerReplacementDate; it stays null when none was found.
                var matchingTonerReplacement = TonerReplacementHistoryFromAdjustedInput.LastOrDefault();
                predictionOutput.LastTonerReplacementDate = matchingTonerReplacement?.Item4;

                OutputHelper.BuildConfidenceInterval(predictionOutput, expectedExpirationInfo);
                OutputHelper.BuildTonerReplacementHistory(predictionOutput, AdjustedTonerHistory, fullInput.DeviceHistory.Select(x => new Tuple<DateTime, uint?>(x.Timestamp, x.DeviceCounter)).ToList(), TonerReplacementHistoryFromAdjustedInput, TonerNameAndSerialNumberHistory);
                OutputHelper.BuildTonerReplacementStats(predictionOutput);
                OutputHelper.BuildInputSummary(predictionOutput, InitialReading, LastReading, NoiseRatio, DataPointDensity, MissingDataPoints);
                predictionOutput.Message = Message;
            }
            catch (Exception ex)
            {
                predictionOutput.Result = "Failure";
                predictionOutput.Message = ex.Message;
            }

            return predictionOutput;
        }

        /// <summary>
        /// Works like Predict, but parses the history from CSV and adds debug counters, daily
        /// change statistics and a per-day CSV visualization.
        /// </summary>
        public override PredictionOutputWithDebugInfo PredictDebug(string deviceId, string deviceModel, string tonerColor, ushort? tonerLowSetting, string deviceHistoryCsv)
        {
            PredictionOutputWithDebugInfo predictionOutput = new PredictionOutputWithDebugInfo();

            predictionOutput.Result = "Success";
            try
            {
                InputHelper.ParseDeviceHistoryCsv(new DeviceHistoryCsv() { Data = deviceHistoryCsv }, out IList<Tuple<DateTime, ushort>> tonerHistory, out IList<Tuple<DateTime, uint>> counterHistory, out IList<string> debugInfo);
                TonerLowSetting = tonerLowSetting != null ? tonerLowSetting.Value : (ushort)5;
                Tuple<DateTime, int, int> expectedExpirationInfo = Calculate(tonerHistory, counterHistory);

                predictionOutput.DateOfEmpty = DateOfEmpty;
                predictionOutput.DateOfLow = DateOfLow;
                if (PagesToEmpty != null)
                {
                    predictionOutput.PagesToEmpty = Convert.ToInt32(PagesToEmpty.Value);
                }
                var matchingTonerReplacement = TonerReplacementHistoryFromAdjustedInput.LastOrDefault();
                predictionOutput.LastTonerReplacementDate = matchingTonerReplacement?.Item4;

                OutputHelper.BuildConfidenceInterval(predictionOutput, expectedExpirationInfo);
                OutputHelper.BuildTonerReplacementHistory(predictionOutput, AdjustedTonerHistory, counterHistory.Select(x => new Tuple<DateTime, uint?>(x.Item1, x.Item2)).ToList(), TonerReplacementHistoryFromAdjustedInput, TonerNameAndSerialNumberHistory);
                OutputHelper.BuildTonerReplacementStats(predictionOutput);
                OutputHelper.BuildInputSummary(predictionOutput, InitialReading, LastReading, NoiseRatio, DataPointDensity, MissingDataPoints);
                OutputHelper.BuildDebugInfo(predictionOutput, DuplicateTonerEntries, DuplicateCounterEntries, InvalidTonerEntries, InvalidCounterEntries, SkippedTonerEntries, SkippedCounterEntries);
                OutputHelper.BuildDailyChangeStats(predictionOutput, DailyTonerLevelChangeCount, DailyTonerLevelChangeMean, DailyTonerLevelChangeSD, DailyTonerLevelChangeMinimum, DailyTonerLevelChangeMaximum, DailyTonerLevelChangeMedian, DailyCounterChangeCount, DailyCounterChangeMean, DailyCounterChangeSD, DailyCounterChangeMinimum, DailyCounterChangeMaximum, DailyCounterChangeMedian);

                Dictionary<DateTime, Tuple<ushort?, ushort?, double?, double?>> visualizationDetails = new Dictionary<DateTime, Tuple<ushort?, ushort?, double?, double?>>();

                // Creates an empty row for every calendar day from the earliest to the latest
                // input reading, so days without readings still appear.
                for (DateTime d = tonerHistory.OrderBy(x => x.Item1).First().Item1.Date; d <= tonerHistory.OrderBy(x => x.Item1).Last().Item1.Date; d = d.AddDays(1))
                {
                    visualizationDetails[d] = new Tuple<ushort?, ushort?, double?, double?>(null, null, null, null);
                }

                foreach (var reading in tonerHistory)
                {
                    // Raw readings replace the whole row, so when a day has several readings, the
                    // last one in input order wins.
                    visualizationDetails[reading.Item1.Date] = new Tuple<ushort?, ushort?, double?, double?>(reading.Item2, null, null, null);
                }

                // Adjusted levels fill the second column and keep any raw value already on that
                // day.
                foreach (var reading in AdjustedTonerHistory)
                {
                    DateTime roundedDate = reading.Key.Date;
                    if (visualizationDetails.ContainsKey(roundedDate))
                    {
                        visualizationDetails[roundedDate] = new Tuple<ushort?, ushort?, double?, double?>(visualizationDetails[roundedDate].Item1, reading.Value, visualizationDetails[roundedDate].Item3, visualizationDetails[roundedDate].Item4);
                    }
                    else
                    {
                        visualizationDetails[roundedDate] = new Tuple<ushort?, ushort?, double?, double?>(null, reading.Value, null, null);
                    }
                }

                // Projection points are shown only from the last replacement on; without a
                // replacement, the cut-off is the first parsed reading.
                DateTime lastTonerReplacementDate = matchingTonerReplacement != null ? matchingTonerReplacement.Item4 : tonerHistory.First().Item1; // If there is no matching toner replacement in the adjusted history, use the first entry of the input
                foreach (var reading in LinearPredictionLevelChanges)
                {
                    DateTime roundedDate = reading.Item1.Date;
                    if (roundedDate >= lastTonerReplacementDate)
                    {
                        if (visualizationDetails.ContainsKey(roundedDate))
                        {
                            visualizationDetails[roundedDate] = new Tuple<ushort?, ushort?, double?, double?>(visualizationDetails[roundedDate].Item1, visualizationDetails[roundedDate].Item2, reading.Item3, visualizationDetails[roundedDate].Item4);
                        }
                        else
                        {
                            visualizationDetails[roundedDate] = new Tuple<ushort?, ushort?, double?, double?>(null, null, reading.Item2, null);
                        }
                    }
                }

                // Projection points from the last reading fill the fourth column, keyed by their
                // date as given, without taking its day part.
                foreach (var reading in LinearPredictedLevelsFromLastReading)
                {
                    DateTime roundedDate = reading.Item1;
                    if (visualizationDetails.ContainsKey(roundedDate))
                    {
                        visualizationDetails[roundedDate] = new Tuple<ushort?, ushort?, double?, double?>(visualizationDetails[roundedDate].Item1, visualizationDetails[roundedDate].Item2, visualizationDetails[roundedDate].Item3, reading.Item2);
                    }
                    else
                    {
                        visualizationDetails[roundedDate] = new Tuple<ushort?, ushort?, double?, double?>(null, null, null, reading.Item2);
                    }
                }

                StringBuilder visualization = new StringBuilder();
                // Empty columns come out blank, because null values format as empty text.
                visualization.AppendLine("Timestamp,Input,Postprocessed,Prediction From Last Replacement,Prediction From Last Reading");
                foreach (var entry in visualizationDetails)
                {
                    visualization.AppendLine(string.Format("{0},{1},{2},{3},{4}", entry.Key.ToString(), entry.Value.Item1, entry.Value.Item2, entry.Value.Item3, entry.Value.Item4));
                }
                predictionOutput.Visualization = visualization.ToString();

                predictionOutput.Message = Message;
            }
            catch (Exception ex)
            {
                predictionOutput.Result = "Failure";
                predictionOutput.Message = ex.Message;
            }

            return predictionOutput;
        }
    }
}
