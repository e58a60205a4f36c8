/*
 * Predicts when a toner cartridge will run empty by adding periodic corrections to a linear
 * consumption rate. Daily level changes are fitted with first- and second-harmonic sine and cosine
 * terms over a week, then a month, then a year, and each stage fits what the previous stage leaves
 * unexplained. Calculate cleans and validates the readings, runs PreProcess and then
 * PredictReplacementDate, which builds the stage series and the combined series, projects the
 * level from the last reading down to zero, and falls back to the linear forecast when the cyclic
 * one misplaces the last reading by more days. GetConfidenceLevels replays that prediction from
 * past refill dates to measure its error in days. Predict and PredictDebug wrap Calculate for
 * structured or CSV input, and the debug variant also emits a per-day CSV of input, adjusted and
 * predicted levels. Stage results stay in instance fields that later steps and callers read, so an
 * instance holds the state of its latest run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using MathNet.Numerics;
using MathNet.Numerics.LinearRegression;
using VELRITIX.Service.TonerReplacementPrediction.Abstract;

using FullInput = VELRITIX.Utility.DomainModel.TonerReplacementPrediction.FullInput;
using TonerReplacementPrediction_PredictionOutput = VELRITIX.Utility.DomainModel.TonerReplacementPrediction.PredictionOutput;
using TonerReplacementPrediction_PredictionOutputWithDebugInfo = VELRITIX.Utility.DomainModel.TonerReplacementPrediction.PredictionOutputWithDebugInfo;
using TonerReplacementPrediction_FullMetrics = VELRITIX.Utility.DomainModel.TonerReplacementPrediction.FullMetrics;
using TonerReplacementPrediction_DeviceHistoryCsv = VELRITIX.Utility.DomainModel.TonerReplacementPrediction.DeviceHistoryCsv;
using InputHelper = VELRITIX.Service.TonerReplacementPrediction.Helpers.InputHelper;
using OutputHelper = VELRITIX.Service.TonerReplacementPrediction.Helpers.OutputHelper;

namespace VELRITIX.Service.TonerReplacementPrediction.Components
{
    /// <summary>
    /// Relies on inherited state (_tonerHistory, AdjustedTonerHistory, LinearLevelChange,
    /// LinearPredictionLevelChanges and others) being filled by the cleaning, ValidateInputs and
    /// PreProcess calls before any prediction method here runs.
    /// </summary>
    public class TonerReplacementCyclicPredictionModel : TonerReplacementPredictionModel
    {
        /// <summary>
        /// Per-day weekly-stage level series from the first to the last adjusted reading; a null
        /// level means the projection reached zero and no refill has re-anchored it yet.
        /// </summary>
        public readonly List<Tuple<DateTime, double?>> WeeklyPredictionLevel = new List<Tuple<DateTime, double?>>();
        /// <summary>
        /// Per-day change predicted by the weekly stage, which is the linear rate plus the weekly
        /// harmonics; the monthly fit subtracts it from observed changes and the monthly series
        /// builds on it.
        /// </summary>
        public readonly Dictionary<DateTime, double> WeeklyPredictionLevelChange = new Dictionary<DateTime, double>();
        /// <summary>
        /// After a fit this holds five coefficients: the intercept, then cos and sin of the first
        /// harmonic, then cos and sin of the second, in the order F_t reads them.
        /// </summary>
        public readonly List<double> WeeklyRegression = new List<double>();

        /// <summary>
        /// Monthly counterparts, filled only when the prediction start is at least 30.45 days after
        /// the first adjusted reading; the monthly change dictionary is the baseline for the yearly
        /// fit.
        /// </summary>
        public readonly List<Tuple<DateTime, double?>> MonthlyPredictionLevel = new List<Tuple<DateTime, double?>>();
        public readonly Dictionary<DateTime, double> MonthlyPredictionLevelChange = new Dictionary<DateTime, double>();
        public readonly List<double> MonthlyRegression = new List<double>();

        /// <summary>
        /// Yearly counterparts, filled only when the start is at least 365.25 days after the first
        /// adjusted reading.
        /// </summary>
        public readonly List<Tuple<DateTime, double?>> YearlyPredictionLevel = new List<Tuple<DateTime, double?>>();
        public readonly Dictionary<DateTime, double> YearlyPredictionLevelChange = new Dictionary<DateTime, double>();
        public readonly List<double> YearlyRegression = new List<double>();

        /// <summary>
        /// Per-day sum of the linear rate and every fitted stage; PredictReplacementDate appends
        /// projected days after the last reading until the level reaches zero, and checkFallback,
        /// the backtest and the visualization read it.
        /// </summary>
        public readonly List<Tuple<DateTime, double?>> CombinedPredictionLevel = new List<Tuple<DateTime, double?>>();
        public readonly Dictionary<DateTime, double> CombinedPredictionLevelChange = new Dictionary<DateTime, double>();

        /// <summary>
        /// Day-by-day projection that starts from the last adjusted reading itself rather than from
        /// the modelled level; it feeds the last-reading column of the debug visualization.
        /// </summary>
        public readonly List<Tuple<DateTime, double?>> CyclicPredictedLevelsFromLastReading = new List<Tuple<DateTime, double?>>();

        /// <summary>
        /// Cleared at the start of PredictReplacementDate and set only when the cyclic result is
        /// replaced by the linear one there.
        /// The backtest and the visualization read it to decide which series to use.
        /// </summary>
        public bool UsedLinear { get; private set; } = false;

        /// <summary>
        /// Serves as the divisor that maps a coefficient index to its harmonic number in F_2k_1, so
        /// indices 0 and 1 give harmonic 1 and indices 2 and 3 give harmonic 2.
        /// </summary>
        const int MINIMUM_SAMPLE = 2;
        /// <summary>
        /// Day error at the last reading beyond which PredictReplacementDate compares the cyclic
        /// forecast with the linear one.
        /// </summary>
        protected const UInt16 FALLBACK_THRESHOLD = 100;

        /// <summary>
        /// The number of days in a week, month, and year.
        /// </summary>
        private readonly Dictionary<Frequency, double> _weekMonthYearDays = new Dictionary<Frequency, double>()
        {
            { Frequency.Weekly, 7.0 },
            { Frequency.Monthly, 30.45 },
            { Frequency.Yearly, 365.25 }
        };

        public TonerReplacementCyclicPredictionModel()
        {
            // Adds four entries to the inherited _samplingFactors map; each key is a negative
            // range ending at -1, and all four share the value pair (-15, 15).
            _samplingFactors.Add(new Tuple<Int16, Int16>(-6, -1), new Tuple<Int16, Int16>(-15, 15));
            _samplingFactors.Add(new Tuple<Int16, Int16>(-10, -1), new Tuple<Int16, Int16>(-15, 15));
            _samplingFactors.Add(new Tuple<Int16, Int16>(-17, -1), new Tuple<Int16, Int16>(-15, 15));
            _samplingFactors.Add(new Tuple<Int16, Int16>(-24, -1), new Tuple<Int16, Int16>(-15, 15));
        }

        /// <summary>
        /// Omega_t.
        /// </summary>
        /// <param name="t">Sampling index.</param>
        /// <returns>t * 2 * PI * f, where f is the frequency.</returns>
        private double Omega_t(Int32 t, Frequency frequency)
        {
            // 2 * PI * t / f; where t is in days.
            return 2.0 * Math.PI * ((double)t / _weekMonthYearDays[frequency]);
        }

        /// <summary>
        /// Returns the basis value for coefficient index k: even k gives cosine and odd k gives
        /// sine, at harmonic k / 2 + 1 with integer division. So k = 0..3 yield cos ω, sin ω, cos
        /// 2ω, sin 2ω; for example k = 3 gives 3 / 2 + 1 = 2, hence sin(2ω).
        /// </summary>
        private double F_2k_1(double omega_t, Int32 currentIndexForK)
        {
            return (currentIndexForK % 2 == 0)
                ? Math.Cos((double)(currentIndexForK / MINIMUM_SAMPLE + 1)
                * omega_t)
                : Math.Sin((double)(currentIndexForK / MINIMUM_SAMPLE + 1)
                * omega_t);
        }

        /// <summary>
        /// Evaluates a fitted stage at day offset t as regressions[0] plus regressions[1..4] times
        /// the four basis values, so the list must hold at least five entries. Example: weekly with
        /// t = 7 gives ω = 2π, both sines vanish, and the result is the intercept plus the two
        /// cosine coefficients.
        /// </summary>
        private double F_t(Int32 t, Frequency frequency, IList<double> regressions)
        {
            var omega_t = Omega_t(t, frequency);
            var y = regressions[0];

            for (int k = 0; k < 4; k++)
            {
                y = y + (regressions[k + 1] * F_2k_1(omega_t, k));
            }

            return y;
        }

        /// <summary>
        /// Fits one stage by least squares. Each consuming day becomes a row of the four basis
        /// values at its offset from startDate. Its target is the observed change minus what
        /// earlier stages already predict for that day. The fitted coefficients replace the
        /// contents of the regressions list.
        /// </summary>
        private void GetRegressions(
            IList<Tuple<DateTime, double>> simulatedLevelChanges,
            Dictionary<DateTime, double> levelChangesToSubstract,
            DateTime startDate,
            Frequency frequency,
            List<double> regressions)
        {
            var ys = new List<double>();

            regressions.Clear();
            // Only days with zero or negative change enter the fit, which keeps refill jumps out
            // of the harmonics; the query is enumerated twice, once for the count and once for the
            // rows.
            var consumingLevelChanges = simulatedLevelChanges.Where(x => x.Item2 <= 0);
            var numberOfLevelChanges = consumingLevelChanges.Count();
            // With no such day there is nothing to fit, and this is reported as too little
            // history.
            if (numberOfLevelChanges == 0)
            {
                throw new NotEnoughTonerHistoryException(string.Format("There is not enough level changes to analyze for {0} regression.", frequency.ToString()));
            }

            // One row of four basis values per consuming day, with no intercept column, because
            // MultiDim adds the intercept itself.
            var xs = new double[numberOfLevelChanges][];

            var currentIndex = 0;
            foreach (var levelChange in consumingLevelChanges)
            {
                var coefficient = new double[4];
                var omega = Omega_t((levelChange.Item1 - startDate).Days, frequency);
                for (int i = 0; i < coefficient.Length; i++)
                {
                    coefficient[i] = F_2k_1(omega, i);
                }
                xs[currentIndex++] = coefficient;

                // The weekly stage is measured against the constant linear rate; the monthly and
                // yearly stages are measured against the previous stage's per-day change. That
                // dictionary must contain every date that enters the fit, or the lookup throws
                // KeyNotFoundException outside the wrapping below.
                if (frequency == Frequency.Weekly)
                {
                    ys.Add(levelChange.Item2 - LinearLevelChange);
                }
                else
                {
                    ys.Add(levelChange.Item2 - levelChangesToSubstract[levelChange.Item1]);
                }
            }

            var newYs = ys.ToArray();
            try
            {
                // With the intercept flag set, MultiDim returns the intercept first and then one
                // coefficient per column, five values in the layout F_t expects; any failure of
                // the normal-equation solve is rethrown as NotEnoughTonerHistoryException with its
                // message.
                regressions.AddRange(Fit.MultiDim(xs, newYs, true, DirectRegressionMethod.NormalEquations));
            }
            catch (Exception ex)
            {
                throw new NotEnoughTonerHistoryException(ex.Message);
            }
        }

        /// <summary>
        /// Builds one level series and its per-day change over every calendar day from the first to
        /// the last adjusted reading. In single-stage mode the change is the stage's baseline plus
        /// its own harmonics; the baseline is the linear rate for weekly and levelChanges for that
        /// day otherwise. In combined mode the frequency and regressions arguments are ignored.
        /// There the change is the linear rate plus the weekly harmonics, plus the monthly and
        /// yearly harmonics when their flags are set. Both output collections are cleared first.
        /// </summary>
        private void GetPredictionLevel(
            bool isCombined,
            bool useMonthly,
            bool useYearly,
            Frequency frequency,
            IList<double> regressions,
            Dictionary<DateTime, double> levelChanges,
            List<Tuple<DateTime, double?>> predictionLevel,
            Dictionary<DateTime, double> predictionLevelChange)
        {
            // The first adjusted key is both the phase origin of the harmonics and the start of
            // the day loop, so it must match the startDate used when the coefficients were fitted.
            var startDate = this.AdjustedTonerHistory.First().Key;

            var lowestTime = this.AdjustedTonerHistory.First().Key;
            var highestTime = this.AdjustedTonerHistory.Last().Key;
            // currentLevel tracks the last actual reading, not the modelled level, for the refill
            // test below.
            var currentLevel = 0.0;
            var currentIndex = 0;

            predictionLevel.Clear();
            predictionLevelChange.Clear();
            // Steps one day at a time and keeps the time of day of the first key, so ContainsKey
            // matches only readings stored with that same time.
            for (var day = lowestTime; day <= highestTime; day = day.AddDays(1))
            {
                // Example in combined mode with only the weekly stage active: a rate of -1.5 and
                // weekly harmonics of +0.3 give a change of -1.2 for that day.
                var levelChange = !isCombined
                    ? (frequency == Frequency.Weekly ? LinearLevelChange : levelChanges[day])
                    + F_t((day - startDate).Days, frequency, regressions)
                    : LinearLevelChange + F_t((day - startDate).Days, Frequency.Weekly, WeeklyRegression)
                        + (useMonthly
                            ? F_t((day - startDate).Days, Frequency.Monthly, MonthlyRegression)
                            : 0)
                        + (useYearly
                            ? F_t((day - startDate).Days, Frequency.Yearly, YearlyRegression)
                            : 0);

                if (AdjustedTonerHistory.ContainsKey(day))
                {
                    // A reading re-anchors the series on the first day, or when it is at least 60
                    // above the previous actual reading and so counts as a refill. For example, a
                    // previous reading of 10 and a reading of 85 restart the series at 85. Smaller
                    // changes in readings are ignored and the model keeps projecting.
                    if (currentIndex == 0 || AdjustedTonerHistory[day] - currentLevel >= 60)
                    {
                        predictionLevel.Add(new Tuple<DateTime, double?>(day, AdjustedTonerHistory[day]));
                    }
                    else
                    {
                        double? capped;
                        // Projects from the previous modelled value and clamps at zero; once that
                        // value is zero or null, the series stays null until a refill re-anchors
                        // it. The first day is always anchored, so a previous entry exists here.
                        if (predictionLevel[predictionLevel.Count - 1].Item2 > 0)
                        {
                            capped = predictionLevel[predictionLevel.Count - 1].Item2 + levelChange;
                            capped = (capped < 0) ? 0 : capped;
                        }
                        else
                        {
                            capped = null;
                        }
                        predictionLevel.Add(new Tuple<DateTime, double?>(day, capped));
                    }
                }
                else
                {
                    // Days without a reading follow the same projection rule.
                    double? capped;
                    if (predictionLevel[predictionLevel.Count - 1].Item2 > 0)
                    {
                        capped = predictionLevel[predictionLevel.Count - 1].Item2 + levelChange;
                        capped = (capped < 0) ? 0 : capped;
                    }
                    else
                    {
                        capped = null;
                    }
                    predictionLevel.Add(new Tuple<DateTime, double?>(day, capped));
                }

                // Every day records its change even when its level is null, so a later stage can
                // look up any day in this range.
                predictionLevelChange.Add(day, levelChange);

                // Updating after the comparison makes the refill test compare against the previous
                // actual reading.
                if (AdjustedTonerHistory.ContainsKey(day))
                {
                    currentLevel = AdjustedTonerHistory[day];
                }

                currentIndex++;
            }
        }

        /// <summary>
        /// Measures, in days from the last raw reading, where the linear series puts a level equal
        /// to that reading. 0 means the model placed the last reading exactly, and larger
        /// magnitudes mean a worse fit.
        /// </summary>
        private int LinearPredictedRemainingDays(DateTime start)
        {
            var remainingDays = 0;
            // Skips trailing null levels; the series needs at least one non-null level, or the
            // index reaches -1.
            var lastPredictionIndex = LinearPredictionLevelChanges.Count - 1;
            while (lastPredictionIndex >= 0 && !LinearPredictionLevelChanges[lastPredictionIndex].Item3.HasValue)
            {
                lastPredictionIndex--;
            }

            var lastPredictionDate = LinearPredictionLevelChanges[lastPredictionIndex].Item1;
            var lastPredictionLevel = LinearPredictionLevelChanges[lastPredictionIndex].Item3.Value;
            // _tonerHistory values pair a timestamp with the level in Item2.
            var lastReadingLevel = _tonerHistory.Last().Value.Item2;
            var lastReadingDate = _tonerHistory.Last().Key;

            // On an exact match, the result is the gap between the last modelled day and the last
            // reading day.
            if (lastReadingLevel == lastPredictionLevel)
            {
                remainingDays = (lastPredictionDate - lastReadingDate).Days;
            }
            else if (lastPredictionLevel < lastReadingLevel)
            {
                var readings = _tonerHistory.Values.ToList();
                var readingIndex = readings.Count - 1;
                var predictionIndex = lastPredictionIndex - 1;
                do
                {
                    double readingLevel = readings[readingIndex].Item2;
                    // Each pass restarts from just before the last modelled day, so only the
                    // reading level changes between passes.
                    for (predictionIndex = lastPredictionIndex - 1; predictionIndex >= 0; predictionIndex--)
                    {
                        var predictedLevel = LinearPredictionLevelChanges[predictionIndex].Item3;
                        if (predictedLevel.HasValue && predictedLevel.Value > readingLevel)
                        {
                            break;
                        }
                    }
                    readingIndex--;
                }
                while (readingIndex >= 0 && predictionIndex < 0);

                // Returns 1825 when no earlier modelled day exceeds any reading level.
                if (predictionIndex < 0)
                {
                    remainingDays = 1825;
                }
                else
                {
                    // This can be negative when that modelled day precedes the last reading.
                    remainingDays = (LinearPredictionLevelChanges[predictionIndex].Item1 - lastReadingDate).Days;
                }
            }
            else
            {
                // The model ended above the reading, so it keeps lowering it by the linear daily
                // rate from the reading date until it reaches the reading level. This ends only
                // when LinearLevelChange is below zero. Example: model 40, reading 30 and rate
                // -2.5 give 4 days.
                var currentDay = lastReadingDate;
                var level = lastPredictionLevel;
                do
                {
                    currentDay = currentDay.AddDays(1);
                    level += LinearLevelChange;
                }
                while (level > lastReadingLevel);

                remainingDays = (currentDay - lastReadingDate).Days;
            }

            return remainingDays;
        }

        /// <summary>
        /// Computes the same day-gap measure as LinearPredictedRemainingDays, but on
        /// CombinedPredictionLevel, and extrapolates past its end with the cyclic daily change.
        /// PredictReplacementDate and GetConfidenceLevels use the result as the cyclic model's
        /// error.
        /// </summary>
        private int checkFallback(DateTime start)
        {
            // Stage switches use the same 30.45- and 365.25-day thresholds as
            // PredictReplacementDate, but measured from the first raw reading, which is also the
            // phase origin of the extrapolation below.
            var startDate = _tonerHistory.First().Key;
            var used60 = (start - startDate).Days >= _weekMonthYearDays[Frequency.Monthly];
            var used365 = (start - startDate).Days >= _weekMonthYearDays[Frequency.Yearly];

            var remainingDays = 0;
            // Trailing nulls are skipped, and the days that PredictReplacementDate appended past
            // the last reading are included in the search.
            var lastPredictionIndex = CombinedPredictionLevel.Count - 1;
            while (lastPredictionIndex >= 0 && !CombinedPredictionLevel[lastPredictionIndex].Item2.HasValue)
            {
                lastPredictionIndex--;
            }

            var lastPredictionDate = CombinedPredictionLevel[lastPredictionIndex].Item1;
            var lastPredictionLevel = CombinedPredictionLevel[lastPredictionIndex].Item2.Value;
            var lastReadingDate = _tonerHistory.Last().Key;
            var lastReadingLevel = _tonerHistory.Last().Value.Item2;

            if (lastReadingLevel == lastPredictionLevel)
            {
                remainingDays = (lastPredictionDate - lastReadingDate).Days;
            }
            else if (lastPredictionLevel < lastReadingLevel)
            {
                // The backward search works as in LinearPredictedRemainingDays but reads Item2 of
                // the combined series.
                var readings = _tonerHistory.Values.ToList();
                var readingIndex = readings.Count - 1;
                var predictionIndex = lastPredictionIndex - 1;
                do
                {
                    double readingLevel = readings[readingIndex].Item2;
                    for (predictionIndex = lastPredictionIndex - 1; predictionIndex >= 0; predictionIndex--)
                    {
                        var predictedLevel = CombinedPredictionLevel[predictionIndex].Item2;
                        if (predictedLevel.HasValue && predictedLevel.Value > readingLevel)
                        {
                            break;
                        }
                    }
                    readingIndex--;
                }
                while (readingIndex >= 0 && predictionIndex < 0);

                if (predictionIndex < 0)
                {
                    remainingDays = 1825;
                }
                else
                {
                    remainingDays = (CombinedPredictionLevel[predictionIndex].Item1 - lastReadingDate).Days;
                }
            }
            else
            {
                // The extrapolation adds the linear rate and the active harmonics day by day, and
                // ends only once the accumulated level falls to the reading.
                var currentDay = lastReadingDate;
                var level = lastPredictionLevel;
                do
                {
                    currentDay = currentDay.AddDays(1);
                    var levelChange = LinearLevelChange;

                    levelChange += F_t((currentDay - startDate).Days, Frequency.Weekly, WeeklyRegression);
                    if (used60)
                    {
                        levelChange += F_t((currentDay - startDate).Days, Frequency.Monthly, MonthlyRegression);
                    }
                    if (used365)
                    {
                        levelChange += F_t((currentDay - startDate).Days, Frequency.Yearly, YearlyRegression);
                    }

                    level += levelChange;
                }
                while (level > lastReadingLevel);

                remainingDays = (currentDay - lastReadingDate).Days;
            }

            return remainingDays;
        }

        /// <summary>
        /// Backtests the model by finding past refills, then, for each evaluation point, rebuilding
        /// the history up to the next point, predicting from the current one and reporting the day
        /// error. Each tuple holds the error in days or the exception message, the average cycle
        /// length used as the yardstick, and error divided by that length rounded to two decimals.
        /// details receives per-day series for charting.
        /// </summary>
        public List<Tuple<string, string, string>> GetConfidenceLevels(
            IEnumerable<Tuple<DateTime, UInt16>> tonerHistory,
            IEnumerable<Tuple<DateTime, UInt32>> counterHistory,
            out Dictionary<DateTime, Double?[]> details)
        {
            RemoveInvalidOrDuplicateTonerEntries(tonerHistory);
            RemoveInvalidOrDuplicateCounterEntries(counterHistory);

            ValidateInputs();

            // The scan runs over the cleaned history, in the order the dictionary enumerates it.
            var lastLevel    = _tonerHistory.First().Value.Item2;
            UInt16 numberOfReplacements = 0;
            var replacementDates = new List<DateTime>();
            foreach (var current in _tonerHistory)
            {
                // A rise of more than 60 between consecutive readings counts as a refill, dated
                // the day before the higher reading.
                if (current.Value.Item2 - lastLevel > 60.0) // Big change.
                {
                    replacementDates.Add(current.Key.AddDays(-1));
                    numberOfReplacements++;
                }
                lastLevel = current.Value.Item2;
            }

            // At least three refills are needed, since evaluation points start at the third.
            if (numberOfReplacements < 3)
            {
                throw new NotEnoughTonerReplacementException(string.Format("There is not enough toner replacement for analysis. At least {0} toner replacements are needed; only {1} toner replacement(s) were identified.", 3, numberOfReplacements));
            }

            var tonerReplacements = new List<Tuple<DateTime, int>>();
            var estimatedDaysForTonerReplacements = new List<int>();
            // A sorted copy of the cleaned history is kept because _tonerHistory is rebuilt for
            // each evaluation run.
            var sortedTonerHistory = new SortedDictionary<DateTime, Tuple<DateTime, ushort>>(_tonerHistory);

            // Cycle lengths are inclusive day counts, and the first is measured from the first
            // reading. From the third refill on, each refill becomes an evaluation point paired
            // with the rounded mean of the cycles so far. Example: refills 99, 199 and 309 days
            // after the first reading give cycles 100, 101 and 111, so the point at day 309 gets
            // 104.
            for (var i = 0; i < replacementDates.Count; i++)
            {
                if (i == 0)
                {
                    estimatedDaysForTonerReplacements.Add((replacementDates[i] - _tonerHistory.First().Key).Days + 1);
                }
                else
                {
                    estimatedDaysForTonerReplacements.Add((replacementDates[i] - replacementDates[i - 1]).Days + 1);
                }

                if (i >= 2)
                {
                    // The mean covers every cycle up to and including this refill.
                    tonerReplacements.Add(new Tuple<DateTime, int>(replacementDates[i], Convert.ToInt32(Math.Round(estimatedDaysForTonerReplacements.Average(), 0))));
                }
            }

            // For measuring accuracy of prediction, we assume no replacement at the last available reading
            // until the toner is exhausted.
            // Thus, we can see how accurate is the prediction with different replacement at a given date.
            tonerReplacements.Add(new Tuple<DateTime, int>(_tonerHistory.Last().Key, Convert.ToInt32(Math.Round(estimatedDaysForTonerReplacements.Average(), 0))));

            // Bypass the checking for minimum toner replacements for GetConfidenceLevels().
            BypassMinimumTonerReplacementCheck = true;

            // Each details array has tonerReplacements.Count + 2 slots: 0 and 1 for the simulated
            // series, 2 for the adjusted reading, and 3 + i for the prediction made at evaluation
            // point i.
            var confidenceLevels = new List<Tuple<string, string, string>>();
            details = new Dictionary<DateTime, Double?[]>();
            details.Clear();

            // The final entry only serves as the cut-off for the run before it, so there are Count
            // - 1 runs.
            for (var i = 0; i < tonerReplacements.Count - 1; i++)
            {
                // Rebuild the toner history.
                _tonerHistory.Clear();
                Int32 subtractiveIndex = 0;
                // Keeps readings up to the next evaluation point, so each run sees the data after
                // the refill it predicts from; the final point is the last reading, so the last
                // run sees the whole history.
                foreach (var entry in sortedTonerHistory)
                {
                    if (entry.Key <= tonerReplacements[i + 1].Item1)
                    {
                        _tonerHistory.Add(entry.Key.AddDays(subtractiveIndex), new Tuple<DateTime, UInt16>(entry.Value.Item1.AddDays(subtractiveIndex), entry.Value.Item2));
                    }
                }

                // This run's yardstick is the mean cycle length paired with its start point.
                var replacementInDays = tonerReplacements[i].Item2;
                var accuracy = string.Empty;
                var prediction = string.Empty;
                
                    // PreProcess must run again on the truncated history before predicting, and
                    // any failure is recorded as that point's result instead of ending the
                    // backtest.
                    try
                    {
                        PreProcess();
                        DateTime start = tonerReplacements[i].Item1;
                        PredictReplacementDate(start);
                        // The error comes from whichever model PredictReplacementDate settled on
                        // for this run.
                        var difference = UsedLinear? LinearPredictedRemainingDays(start) : checkFallback(start);

                        accuracy = difference.ToString();

                        foreach (var point in SimulatedLevelChanges)
                        {
                            DateTime shiftedDate = point.Item1.AddDays(-subtractiveIndex);
                            if (!details.ContainsKey(shiftedDate))
                            {
                                details.Add(shiftedDate, new Double?[tonerReplacements.Count + 2]);
                            }
                            // Slots 0 and 1 take Item2 and Item3 of the simulated series, and slot
                            // 2 is set only on days that have an adjusted reading.
                            details[shiftedDate][0] = point.Item2 != null ? (Double)point.Item2 : (Double?)null;
                            details[shiftedDate][1] = point.Item3;
                            if (AdjustedTonerHistory.ContainsKey(shiftedDate))
                            {
                                details[shiftedDate][2] = AdjustedTonerHistory[shiftedDate];
                            }
                        }

                        // Slot 3 + i holds the series that produced the error, linear or combined.
                        if (UsedLinear)
                        {
                            foreach (var point in LinearPredictionLevelChanges)
                            {
                                DateTime shiftedDate = point.Item1.AddDays(-subtractiveIndex);
                                if (!details.ContainsKey(shiftedDate))
                                {
                                    details.Add(shiftedDate, new Double?[tonerReplacements.Count + 2]);
                                }
                                details[shiftedDate][i+3] = point.Item3;
                            }
                        }
                        else
                        {
                            foreach (var point in CombinedPredictionLevel)
                            {
                                DateTime shiftedDate = point.Item1.AddDays(-subtractiveIndex);
                                if (!details.ContainsKey(shiftedDate))
                                {
                                    details.Add(shiftedDate, new Double?[tonerReplacements.Count + 2]);
                                }
                                details[shiftedDate][i+3] = point.Item2;
                            }
                        }

                        // Example: an error of 12 days against a 104-day cycle gives 0.12.
                        prediction = Math.Round((double)difference / (double)replacementInDays, 2).ToString();
                    }
                    catch (Exception e)
                    {
                        accuracy = e.Message;
                    }
                    confidenceLevels.Add(new Tuple<string, string, string>(accuracy, replacementInDays.ToString(), prediction));
                
            }
            // Restores the refill-count check for ordinary predictions.
            BypassMinimumTonerReplacementCheck = false;

            return confidenceLevels;
        }

        /// <summary>
        /// Gets the replacement date prediction.
        /// </summary>
        /// <param name="start">The date to predict from.</param>
        /// <returns>A <see cref="Tuple{DateTime}"/> containing the prediction replacement date, prediction confidence level lower
        /// limit in days, and prediction confidence level upper limit in days.</returns>
        private Tuple<DateTime, Int32, Int32> PredictReplacementDate(DateTime start)
        {
            // Clearing UsedLinear first matters because GetConfidenceLevels calls this method
            // repeatedly on one instance.
            var now = start;
            UsedLinear = false;

            var startDate = AdjustedTonerHistory.First().Key;
            var lastAdjustedDate = AdjustedTonerHistory.Last().Key;
            DateTime currentDay;

            // The per-day changes between the first adjusted reading and start are the data for
            // every stage fit.
            var simulatedLevelChanges = GetSimulatedLevelChanges(startDate, now);
            var weekly_predictionChanged = false;

            // The linear forecast is computed on every call, because it supplies the fallback date
            // and the linear fields reported alongside the cyclic result.
            var linearPredictedDaysToEmpty = GetLinearReplacementDatePrediction(simulatedLevelChanges, 0.0, out weekly_predictionChanged);
            // Remaining days are counted from today's date, not from start, so backtest runs also
            // get values relative to today.
            LinearPredictionRemainingDays = (linearPredictedDaysToEmpty.Item1 - DateTime.Now.Date).Days;
            LinearPredictionDateOfEmpty = linearPredictedDaysToEmpty.Item1;
            LinearPredictionLowerConfidenceLevel = linearPredictedDaysToEmpty.Item2;
            LinearPredictionUpperConfidenceLevel = linearPredictedDaysToEmpty.Item3;

            // When the linear step reports weekly_predictionChanged, the cyclic stages are
            // skipped. Instead, the level from the last raw reading drops by CappedLevelChange per
            // day until it reaches zero, and the first day at or below TonerLowSetting is recorded
            // as DateOfLow.
            if (weekly_predictionChanged)
            {
                currentDay = lastAdjustedDate;
                var level = (double)_tonerHistory.Last().Value.Item2;

                bool predictedLowBefore = false;
                while (level > 0)
                {
                    currentDay = currentDay.AddDays(1);
                    level += (double)CappedLevelChange;
                    if (level <= TonerLowSetting && !predictedLowBefore)
                    {
                        predictedLowBefore = true;
                        DateOfLow = currentDay;
                    }

                    this.CyclicPredictedLevelsFromLastReading.Add(new Tuple<DateTime, double?>(currentDay, level));
                }

                DateOfEmpty = currentDay;
                var adjustedCI = GetAdjustedConfidenceLevel();

                return new Tuple<DateTime, Int32, Int32>(currentDay, adjustedCI.Item1, adjustedCI.Item2);
            }

            // On this path the weekly harmonics are always fitted. The monthly fit needs at least
            // 30.45 days between the first adjusted reading and start, and the yearly fit needs
            // 365.25, each fitting what the previous stage left over.
            this.GetRegressions(simulatedLevelChanges, null, startDate, Frequency.Weekly, this.WeeklyRegression);
            this.GetPredictionLevel(false, false, false, Frequency.Weekly, this.WeeklyRegression, null, this.WeeklyPredictionLevel, this.WeeklyPredictionLevelChange);

            bool used60 = false;
            if ((now - startDate).Days >= _weekMonthYearDays[Frequency.Monthly])
            {
                this.GetRegressions(simulatedLevelChanges, this.WeeklyPredictionLevelChange, startDate, Frequency.Monthly, this.MonthlyRegression);
                this.GetPredictionLevel(false, false, false, Frequency.Monthly, this.MonthlyRegression, this.WeeklyPredictionLevelChange, this.MonthlyPredictionLevel, this.MonthlyPredictionLevelChange);
                used60 = true;
            }

            var used365 = false;
            if ((now - startDate).Days >= _weekMonthYearDays[Frequency.Yearly])
            {
                // The yearly stage reads MonthlyPredictionLevelChange, which is already filled
                // because 365.25 days of history also passes the monthly threshold.
                this.GetRegressions(simulatedLevelChanges, this.MonthlyPredictionLevelChange, startDate, Frequency.Yearly, this.YearlyRegression);
                this.GetPredictionLevel(false, used60, false, Frequency.Yearly, this.YearlyRegression, this.MonthlyPredictionLevelChange, this.YearlyPredictionLevel, this.YearlyPredictionLevelChange);
                used365 = true;
            }

            // The combined series uses the same stage switches; its Yearly frequency argument is
            // ignored in combined mode.
            this.GetPredictionLevel(true, used60, used365, Frequency.Yearly, null, null, this.CombinedPredictionLevel, this.CombinedPredictionLevelChange);

            // Predict from last reading to EOL.
            var used365InTonerChanges = false;
            try
            {
                currentDay = lastAdjustedDate;
                // Continues the combined series from its last non-null level until it reaches
                // zero; if every level is null, Last throws and the catch below falls back to the
                // linear date.
                var level = CombinedPredictionLevel.Where(x => x.Item2 != null).Last().Item2.Value;

                // This loop and the next end only once the accumulated daily changes bring the
                // level to zero or below.
                while (level > 0)
                {
                    currentDay = currentDay.AddDays(1);
                    var levelChange = LinearLevelChange;

                    levelChange += F_t((currentDay - startDate).Days, Frequency.Weekly, WeeklyRegression);
                    if (used60)
                    {
                        levelChange += F_t((currentDay - startDate).Days, Frequency.Monthly, MonthlyRegression);
                    }
                    if (used365)
                    {
                        levelChange += F_t((currentDay - startDate).Days, Frequency.Yearly, YearlyRegression);
                    }

                    level += levelChange;
                    // Appending past the last adjusted date lets checkFallback find the projected
                    // crossing of the last reading's level.
                    this.CombinedPredictionLevel.Add(new Tuple<DateTime, double?>(currentDay, level));
                }

                // A second projection starts from the actual last adjusted reading rather than the
                // modelled level, and its zero crossing becomes DateOfEmpty.
                currentDay = lastAdjustedDate;
                level = AdjustedTonerHistory.Last().Value;

                bool predictedLowBefore = false;

                while (level > 0)
                {
                    currentDay = currentDay.AddDays(1);
                    var levelChange = LinearLevelChange;

                    levelChange += F_t((currentDay - startDate).Days, Frequency.Weekly, WeeklyRegression);
                    if (used60)
                    {
                        levelChange += F_t((currentDay - startDate).Days, Frequency.Monthly, MonthlyRegression);
                    }
                    if (used365)
                    {
                        levelChange += F_t((currentDay - startDate).Days, Frequency.Yearly, YearlyRegression);
                    }

                    level += levelChange;
                    if (level <= TonerLowSetting && !predictedLowBefore)
                    {
                        predictedLowBefore = true;
                        DateOfLow = currentDay;
                    }

                    this.CyclicPredictedLevelsFromLastReading.Add(new Tuple<DateTime, double?>(currentDay, level));
                }
            }
            catch (Exception)
            {
                // Any failure in the two projections leaves the linear empty date as the answer
                // and skips the fallback comparison.
                currentDay = LinearPredictionDateOfEmpty;
                used365InTonerChanges = true;
            }

            DateOfEmpty = currentDay;
            var combinedCI = GetAdjustedConfidenceLevel();
            var prediction = new Tuple<DateTime, Int32, Int32>(currentDay, combinedCI.Item1, combinedCI.Item2);

            // Checks the cyclic model's day error at the last reading. Beyond ±100 days, that
            // error is compared with the linear error and the smaller magnitude wins. Example: a
            // cyclic error of 140 and a linear error of -30 switch to the linear dates and set
            // UsedLinear. The confidence bounds stay those computed for the cyclic date.
            if (!used365InTonerChanges)
            {
                var difference = checkFallback(start);

                if (difference > FALLBACK_THRESHOLD || difference < -FALLBACK_THRESHOLD)
                {
                    var linearDifference = LinearPredictedRemainingDays(start);
                    if (Math.Abs(difference) > Math.Abs(linearDifference))
                    {
                        prediction = new Tuple<DateTime, Int32, Int32>(LinearPredictionDateOfEmpty, combinedCI.Item1, combinedCI.Item2);
                        DateOfEmpty = LinearPredictionDateOfEmpty;
                        DateOfLow = LinearPredictionDateOfLow;
                        UsedLinear = true;
                    }
                }
            }

            // If the predicted date is more than 1 year after the last reading, predict based on average rate.
            if ((prediction.Item1 - _tonerHistory.Last().Value.Item1).Days > 365)
            {
                // Applies after either model, comparing against Item1 of the last raw reading's
                // value. The replacement is a straight decline that empties the last level in
                // about 364 days; for example a level of 91 drops 0.25 per day and reaches zero
                // after 364 days, counted from the last adjusted date.
                var levelChangePerDayFromLastReading = -1 * (_tonerHistory.Last().Value.Item2 / 364.0);
                now = lastAdjustedDate;
                var level = (double) _tonerHistory.Last().Value.Item2;

                bool predictedLowBefore = false;
                // The last-reading series is rebuilt from this straight line, while UsedLinear
                // keeps its earlier value.
                this.CyclicPredictedLevelsFromLastReading.Clear();

                while (level > 0)
                {
                    now = now.AddDays(1);
                    level += levelChangePerDayFromLastReading;
                    if (level <= TonerLowSetting && !predictedLowBefore)
                    {
                        predictedLowBefore = true;
                        DateOfLow = now;
                    }

                    this.CyclicPredictedLevelsFromLastReading.Add(new Tuple<DateTime, double?>(now, level));
                }

                DateOfEmpty = now;
                var confidenceLevel = GetAdjustedConfidenceLevel();
                prediction = new Tuple<DateTime, int, int>(now, confidenceLevel.Item1, confidenceLevel.Item2);
            }
            return prediction;
        }

        /// <summary>
        /// Predicts from the last raw reading's date, so the stage fits use all available history.
        /// </summary>
        protected override Tuple<DateTime, Int32, Int32> GetReplacementDatePrediction()
        {
            return PredictReplacementDate(_tonerHistory.Last().Key);
        }

        /// <summary>
        /// Order matters: cleaning fills the inherited histories, ValidateInputs checks them, and
        /// PreProcess runs before the prediction that reads the derived state.
        /// </summary>
        public override Tuple<DateTime, Int32, Int32> Calculate(
            IEnumerable<Tuple<DateTime, UInt16>> tonerHistory,
            IEnumerable<Tuple<DateTime, UInt32>> counterHistory)
        {
            RemoveInvalidOrDuplicateTonerEntries(tonerHistory);
            RemoveInvalidOrDuplicateCounterEntries(counterHistory);

            ValidateInputs();

            PreProcess();

            var prediction = GetReplacementDatePrediction();
            // The date is normalised to noon of the predicted day.
            var result = new Tuple<DateTime, Int32, Int32>(prediction.Item1.Date.AddHours(12), prediction.Item2, prediction.Item3);

            // When the last level is zero, the result is replaced by today at noon with bounds -1
            // and 1; the prediction above still runs first, so its exceptions surface even then.
            if (IsLastLevelZero)
            {
                var today = DateTime.Now.Date.AddHours(12);
                DateOfEmpty = today;
                DateOfLow = today;
                PagesToEmpty = 0u;
                return new Tuple<DateTime, Int32, Int32>(today, -1, 1);
            }

            return result;
        }

        #region Alternative methods used for .NET binary (WebViews).

        /// <summary>Required parameter(s): deviceId, tonerColor, fullInput;
        /// Others: tonerLowSetting.</summary>
        public override TonerReplacementPrediction_PredictionOutput Predict(
            String deviceId,
            String tonerColor,
            FullInput fullInput)
        {
            // Converts the structured input into separate toner and counter lists, runs Calculate,
            // and maps its results and inherited statistics onto the output. Any exception inside
            // the try becomes a Failure result with the message. The conversion loop runs outside
            // the try, so an exception there reaches the caller.
            var result = new TonerReplacementPrediction_PredictionOutput();

            var tonerHistory = new List<Tuple<DateTime, UInt16>>();
            var counterHistory = new List<Tuple<DateTime, UInt32>>();
            foreach (TonerReplacementPrediction_FullMetrics fullMetrics in fullInput.DeviceHistory)
            {
                tonerHistory.Add(new Tuple<DateTime, UInt16>(fullMetrics.Timestamp, fullMetrics.TonerLevel));
                // Counter readings are taken only when present, so the counter list can be shorter
                // than the toner list.
                if (fullMetrics.DeviceCounter.HasValue)
                {
                    counterHistory.Add(new Tuple<DateTime, UInt32>(fullMetrics.Timestamp, fullMetrics.DeviceCounter.Value));
                }
                AddTonerNameAndSerialNumberToHistory(fullMetrics);
            }

            // Set up front and overwritten with Failure if Calculate or the output building
            // throws.
            result.Result = "Success";

            try
            {
                // This must not be moved to constructor, as this
                // is also used in WebViews - .NET binary integration.
                this.TonerLowSetting = fullInput.TonerLowSetting.HasValue ? fullInput.TonerLowSetting.Value : (UInt16)5;

                var intermediateResult = this.Calculate(
                    tonerHistory,
                    counterHistory);

                result.DateOfEmpty = this.DateOfEmpty;
                result.DateOfLow = this.DateOfLow;
                if (this.PagesToEmpty.HasValue)
                {
                    result.PagesToEmpty = Convert.ToInt32(this.PagesToEmpty.Value);
                }

                // Item4 of the latest entry is reported as the last replacement date, or null when
                // no replacement was detected.
                Tuple<DateTime, UInt16, UInt32?, DateTime, UInt16, UInt32?> replacementInfo = TonerReplacementHistoryFromAdjustedInput.LastOrDefault();
                result.LastTonerReplacementDate = replacementInfo == null ? (DateTime?)null : replacementInfo.Item4;

                OutputHelper.BuildConfidenceInterval(result, intermediateResult);
                // Counters are passed here as one possibly null value per history row, unlike the
                // filtered list given to Calculate.
                OutputHelper.BuildTonerReplacementHistory(result, this.AdjustedTonerHistory, fullInput.DeviceHistory.Select(f => new Tuple<DateTime, UInt32?>(f.Timestamp, f.DeviceCounter)).ToList(), TonerReplacementHistoryFromAdjustedInput, TonerNameAndSerialNumberHistory);
                OutputHelper.BuildTonerReplacementStats(result);
                OutputHelper.BuildInputSummary(result, this.InitialReading, this.LastReading, this.NoiseRatio, this.DataPointDensity, this.MissingDataPoints);
                result.Message = this.Message;
            }
            catch (Exception e)
            {
                result.Result = "Failure";
                result.Message = e.Message;
            }

            return result;
        }

        /// <summary>Required parameter(s): deviceId, deviceModel, tonerColor, deviceHistoryCsv;
        /// Others: tonerLowSetting.</summary>
        public override TonerReplacementPrediction_PredictionOutputWithDebugInfo PredictDebug(
            String deviceId,
            String deviceModel,
            String tonerColor,
            UInt16? tonerLowSetting,
            String deviceHistoryCsv)
        {
            // Follows the same flow as Predict but parses CSV text, and adds cleaning diagnostics,
            // daily change statistics and a visualization CSV to the output.
            var result = new TonerReplacementPrediction_PredictionOutputWithDebugInfo();

            result.Result = "Success";

            try
            {
                // Parsing sits inside the try, so input it cannot handle yields a Failure result
                // rather than an exception.
                InputHelper.ParseDeviceHistoryCsv(
                    new TonerReplacementPrediction_DeviceHistoryCsv { Data = deviceHistoryCsv },
                    out IList<Tuple<DateTime, UInt16>> tonerHistory,
                    out IList<Tuple<DateTime, UInt32>> counterHistory,
                    out IList<String> unparsableRows);

                // This must not be moved to constructor, as this
                // is also used in WebViews - .NET binary integration.
                this.TonerLowSetting = tonerLowSetting.HasValue ? tonerLowSetting.Value : (UInt16)5;

                var intermediateResult = this.Calculate(
                    tonerHistory,
                    counterHistory);

                result.DateOfEmpty = this.DateOfEmpty;
                result.DateOfLow = this.DateOfLow;
                if (this.PagesToEmpty.HasValue)
                {
                    result.PagesToEmpty = Convert.ToInt32(this.PagesToEmpty.Value);
                }

                Tuple<DateTime, UInt16, UInt32?, DateTime, UInt16, UInt32?> replacementInfo = TonerReplacementHistoryFromAdjustedInput.LastOrDefault();
                result.LastTonerReplacementDate = replacementInfo == null ? (DateTime?)null : replacementInfo.Item4;

                OutputHelper.BuildConfidenceInterval(result, intermediateResult);
                OutputHelper.BuildTonerReplacementHistory(result, this.AdjustedTonerHistory, counterHistory.Select(f => new Tuple<DateTime, UInt32?>(f.Item1, f.Item2)).ToList(), TonerReplacementHistoryFromAdjustedInput, TonerNameAndSerialNumberHistory);
                OutputHelper.BuildTonerReplacementStats(result);
                OutputHelper.BuildInputSummary(result, this.InitialReading, this.LastReading, this.NoiseRatio, this.DataPointDensity, this.MissingDataPoints);

                OutputHelper.BuildDebugInfo(
                    result,
                    this.DuplicateTonerEntries,
                    this.DuplicateCounterEntries,
                    this.InvalidTonerEntries,
                    this.InvalidCounterEntries,
                    this.SkippedTonerEntries,
                    this.SkippedCounterEntries);

                OutputHelper.BuildDailyChangeStats(
                    result,
                    DailyTonerLevelChangeCount,
                    DailyTonerLevelChangeMean,
                    DailyTonerLevelChangeSD,
                    DailyTonerLevelChangeMinimum,
                    DailyTonerLevelChangeMaximum,
                    DailyTonerLevelChangeMedian,
                    DailyCounterChangeCount,
                    DailyCounterChangeMean,
                    DailyCounterChangeSD,
                    DailyCounterChangeMinimum,
                    DailyCounterChangeMaximum,
                    DailyCounterChangeMedian);

                // Per-day rows: Item1 is the raw input level, Item2 the adjusted level, Item3 the
                // prediction from the last replacement, and Item4 the prediction from the last
                // reading.
                var visualizationDictionary = new Dictionary<DateTime, Tuple<UInt16?, UInt16?, Double?, Double?>>();

                // Every calendar day between the first and last input dates is pre-filled with
                // nulls so days without readings still appear; with an empty history First throws
                // and the result is Failure.
                var dateBegin = tonerHistory.OrderBy(f => f.Item1).First().Item1.Date;
                var dateEnd = tonerHistory.OrderBy(f => f.Item1).Last().Item1.Date;
                for (var date = dateBegin; date <= dateEnd; date = date.AddDays(1))
                {
                    visualizationDictionary[date] = new Tuple<UInt16?, UInt16?, Double?, Double?>(null, null, null, null);
                }

                // When a date has several readings, the one that comes last in input order
                // remains.
                foreach (var inputTonerHistoryPoint in tonerHistory)
                {
                    visualizationDictionary[inputTonerHistoryPoint.Item1.Date] =
                        new Tuple<UInt16?, UInt16?, Double?, Double?>(
                            inputTonerHistoryPoint.Item2,
                            visualizationDictionary[inputTonerHistoryPoint.Item1.Date].Item2,
                            visualizationDictionary[inputTonerHistoryPoint.Item1.Date].Item3,
                            visualizationDictionary[inputTonerHistoryPoint.Item1.Date].Item4);
                }

                // Adjusted points fill their column and keep the raw value; dates outside the
                // input range get a new row.
                foreach (var postprocessedTonerHistoryPoint in this.AdjustedTonerHistory)
                {
                    if (visualizationDictionary.ContainsKey(postprocessedTonerHistoryPoint.Key.Date))
                    {
                        visualizationDictionary[postprocessedTonerHistoryPoint.Key.Date] =
                            new Tuple<UInt16?, UInt16?, Double?, Double?>(
                                visualizationDictionary[postprocessedTonerHistoryPoint.Key.Date].Item1,
                                postprocessedTonerHistoryPoint.Value,
                                visualizationDictionary[postprocessedTonerHistoryPoint.Key.Date].Item3,
                                visualizationDictionary[postprocessedTonerHistoryPoint.Key.Date].Item4);
                    }
                    else
                    {
                        visualizationDictionary[postprocessedTonerHistoryPoint.Key.Date] =
                            new Tuple<UInt16?, UInt16?, Double?, Double?>(
                                null,
                                postprocessedTonerHistoryPoint.Value,
                                null,
                                null);
                    }
                }

                // Item3 starts at the last replacement, or at the first input row in parsed order
                // when no replacement was detected.
                var firstDateOfComputation = replacementInfo != null
                    ? replacementInfo.Item4
                    : tonerHistory.First().Item1;

                // Shows the series that PredictReplacementDate settled on, so the chart matches
                // the reported date.
                if (UsedLinear)
                {
                    foreach (var point in LinearPredictionLevelChanges)
                    {
                        var existentDate = point.Item1.Date;

                        if(existentDate >= firstDateOfComputation)
                        {
                            if (visualizationDictionary.ContainsKey(existentDate))
                            {
                                visualizationDictionary[existentDate] =
                                    new Tuple<UInt16?, UInt16?, Double?, Double?>(
                                        visualizationDictionary[existentDate].Item1,
                                        visualizationDictionary[existentDate].Item2,
                                        point.Item3,
                                        visualizationDictionary[existentDate].Item4);
                            }
                            else
                            {
                                visualizationDictionary[existentDate] =
                                    new Tuple<UInt16?, UInt16?, Double?, Double?>(
                                        null,
                                        null,
                                        point.Item2,
                                        null);
                            }
                        }
                    }
                }
                else
                {
                    foreach (var point in CombinedPredictionLevel)
                    {
                        var existentDate = point.Item1.Date;

                        if (existentDate >= firstDateOfComputation)
                        {
                            if (visualizationDictionary.ContainsKey(existentDate))
                            {
                                visualizationDictionary[existentDate] =
                                    new Tuple<UInt16?, UInt16?, Double?, Double?>(
                                        visualizationDictionary[existentDate].Item1,
                                        visualizationDictionary[existentDate].Item2,
                                        point.Item2,
                                        visualizationDictionary[existentDate].Item4);
                            }
                            else
                            {
                                visualizationDictionary[existentDate] =
                                    new Tuple<UInt16?, UInt16?, Double?, Double?>(
                                        null,
                                        null,
                                        point.Item2,
                                        null);
                            }
                        }
                    }
                }

                // Item4 comes from the linear or the cyclic projection from the last reading, and
                // is matched by exact timestamp rather than by date.
                if (UsedLinear)
                {
                    foreach (var point in LinearPredictedLevelsFromLastReading) 
                    {
                        var existentDate = point.Item1;

                        if (visualizationDictionary.ContainsKey(existentDate))
                        {
                            visualizationDictionary[existentDate] =
                                new Tuple<UInt16?, UInt16?, Double?, Double?>(
                                    visualizationDictionary[existentDate].Item1,
                                    visualizationDictionary[existentDate].Item2,
                                    visualizationDictionary[existentDate].Item3,
                                    point.Item2);
                        }
                        else
                        {
                            visualizationDictionary[existentDate] =
                                new Tuple<UInt16?, UInt16?, Double?, Double?>(
                                    null,
                                    null,
                                    null,
                                    point.Item2);
                        }
                    }
                }
                else
                {
                    foreach (var point in CyclicPredictedLevelsFromLastReading)
                    {
                        var existentDate = point.Item1;
	            
                        if (visualizationDictionary.ContainsKey(existentDate))
                        {
                            visualizationDictionary[existentDate] =
                                new Tuple<UInt16?, UInt16?, Double?, Double?>(
                                    visualizationDictionary[existentDate].Item1,
                                    visualizationDictionary[existentDate].Item2,
                                    visualizationDictionary[existentDate].Item3,
                                    point.Item2);
                        }
                        else
                        {
                            visualizationDictionary[existentDate] =
                                new Tuple<UInt16?, UInt16?, Double?, Double?>(
                                    null,
                                    null,
                                    null,
                                    point.Item2);
                        }
                    }
                }

                // Rows follow the dictionary's enumeration order without sorting, and null values
                // become empty fields.
                var sb = new StringBuilder();
                sb.AppendLine("Timestamp,Input,Postprocessed,Prediction From Last Replacement,Prediction From Last Reading");
                foreach (var item in visualizationDictionary)
                {
                    sb.AppendLine(String.Format("{0},{1},{2},{3},{4}",
                        item.Key.ToString(),
                        item.Value.Item1, item.Value.Item2, item.Value.Item3, item.Value.Item4));
                }

                result.Visualization = sb.ToString();
                result.Message = this.Message;
            }
            catch (Exception e)
            {
                result.Result = "Failure";
                result.Message = e.Message;
            }

            return result;
        }
        #endregion Alternative methods used for .NET binary (WebViews).
    }
}
