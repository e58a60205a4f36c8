using VELRITIX.Service.TonerReplacementPrediction.Components;
using VELRITIX.Service.TonerReplacementPrediction.Helpers;
using VELRITIX.Utility.DomainModel.TonerReplacementPrediction;
using MathNet.Numerics.Statistics;
using Statistics = VELRITIX.Utility.DomainModel.TonerReplacementPrediction.Statistics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Service.TonerReplacementPrediction.Abstract
{
    /// <summary>
    /// Holds the working state of one prediction in its fields, and the methods read and rewrite
    /// those fields, so concurrent calls sharing one instance would interfere with each other.
    /// </summary>
    public abstract class TonerReplacementPredictionModel : IPredictTonerReplacement
    {
        /// <summary>
        /// When passed as the sigma to GetLinearReplacementDatePrediction, the per-day slope
        /// becomes mean minus one SD; with mean -1.2 and SD 0.5 that is -1.7, a steeper decline and
        /// an earlier empty date.
        /// </summary>
        public const double LINEAR_PREDICTION_SIGMA = -1;

        /// <summary>
        /// Returns a date with two confidence values, the same tuple shape that GetRandomPrediction
        /// and GetLinearReplacementDatePrediction produce.
        /// </summary>
        public abstract Tuple<DateTime, int, int> Calculate(IEnumerable<Tuple<DateTime, ushort>> tonerHistory, IEnumerable<Tuple<DateTime, uint>> counterHistory);

        /// <summary>
        /// PredictLite calls this and copies a subset of its result, so PredictLite's output
        /// depends entirely on the derived implementation.
        /// </summary>
        public abstract PredictionOutput Predict(string deviceId, string tonerColor, FullInput fullInput);

        public abstract PredictionOutputWithDebugInfo PredictDebug(string deviceId, string deviceModel, string tonerColor, ushort? tonerLowSetting, string deviceHistoryCsv);

        protected abstract Tuple<DateTime, int, int> GetReplacementDatePrediction();

        /// <summary>
        /// PreProcess sets this when no one-day reading pair shows a drop or flat day, before
        /// interpolation fills the gaps.
        /// </summary>
        public string Message { get; protected set; }
        /// <summary>
        /// Recounted from zero on each GetSimulatedLevelChanges call: every step between
        /// consecutive adjusted readings that rises by more than 60 points counts as one
        /// replacement, e.g. 8 followed by 95 is one.
        /// </summary>
        public ushort TonerReplacementCount { get; private set; }
        /// <summary>
        /// Each tuple is start date, level and counter before a rise of more than 60 points, then
        /// date, level and counter after it; a counter is null when no counter reading exists on
        /// that exact day. Built by ValidateTonerLowLevelAgainstTonerReplacementCycles from
        /// _tonerHistory before flagged readings are removed.
        /// </summary>
        public List<Tuple<DateTime, ushort, uint?, DateTime, ushort, uint?>> TonerReplacementHistoryFromOriginalInput { get; private set; }
        /// <summary>
        /// Same tuple layout as the original-input list, but rebuilt by GetSimulatedLevelChanges
        /// from AdjustedTonerHistory, so cycle reshaping and removals are reflected;
        /// GetPagesToLowAndEmpty reads its end counters.
        /// </summary>
        public List<Tuple<DateTime, ushort, uint?, DateTime, ushort, uint?>> TonerReplacementHistoryFromAdjustedInput { get; private set; }
        /// <summary>
        /// Mean and standard deviation of the non-positive daily changes passed to
        /// GetLinearReplacementDatePrediction; LinearLevelChange combines them with the sigma into
        /// the per-day slope, and CappedLevelChange records the slope only when the cap replaced
        /// it.
        /// </summary>
        public double LinearMean { get; private set; }
        public double LinearStandardDeviation { get; private set; }
        public double LinearLevelChange { get; private set; }
        public double CappedLevelChange { get; private set; }
        public int LinearPredictionRemainingDays { get; protected set; }
        /// <summary>
        /// Date on which the projection from the newest reading first reaches zero or below.
        /// </summary>
        public DateTime LinearPredictionDateOfEmpty { get; protected set; }
        /// <summary>
        /// First projected day at or below TonerLowSetting; left untouched when the newest reading
        /// is already zero.
        /// </summary>
        public DateTime LinearPredictionDateOfLow { get; protected set; }
        public uint? LinearPredictionPagesToEmpty { get; protected set; }
        public uint? LinearPredictionPagesToLow { get; protected set; }
        public int LinearPredictionLowerConfidenceLevel { get; protected set; }
        public int LinearPredictionUpperConfidenceLevel { get; protected set; }

        /// <summary>
        /// ValidateInputs sets this to true; while it is false, GetSimulatedLevelChanges throws
        /// when fewer than three replacements are found.
        /// </summary>
        protected bool BypassMinimumTonerReplacementCheck { get; set; }
        /// <summary>
        /// True when the newest reading had level 0 and was therefore dropped by PreProcess's zero
        /// filter.
        /// </summary>
        protected bool IsLastLevelZero { get; set; }
        /// <summary>
        /// Percent level treated as toner low. PreProcess takes a reading exactly equal to it as
        /// the bottom of a sudden drop, and the pages-to-low and date-of-low estimates measure
        /// distance to it, so it has to be set before PreProcess runs.
        /// </summary>
        public ushort TonerLowSetting { get; set; }
        /// <summary>
        /// Written by EnhanceDShapedTonerCycles: whether the cycle before the last one was
        /// reshaped, which decides whether the last cycle is rescaled with that cycle's drop-off.
        /// </summary>
        public bool IsPreviousCycleDShaped { get; set; }

        protected const int MINIMUM_TONER_HISTORY_FOR_ANALYSIS = 3;
        /// <summary>
        /// PreProcess drops readings older than this many months before the newest reading.
        /// </summary>
        protected const int MAXIMUM_TONER_HISTORY_FOR_ANALYSIS = 24;
        protected const int LATEST_TONER_HISTORY_FOR_SAMPLING = 1;
        /// <summary>
        /// A rise strictly greater than this between consecutive readings counts as a toner
        /// replacement; the linear replay in GetLinearReplacementDatePrediction uses
        /// greater-or-equal instead.
        /// </summary>
        protected const ushort MINIMUM_TONER_REPLACEMENT_THRESHOLD = 60;
        /// <summary>
        /// Cycle splitting in EnhanceDShapedTonerCycles uses this lower bound inclusively, so a
        /// rise of 50 to 60 starts a new cycle there without counting as a replacement elsewhere.
        /// </summary>
        protected const ushort MINIMUM_TONER_REPLACEMENT_THRESHOLD_FOR_DSHAPED_PATTERNS = 50;
        /// <summary>
        /// Minimum replacement count GetSimulatedLevelChanges demands unless the bypass flag is
        /// set.
        /// </summary>
        protected const ushort MINIMUM_TONER_REPLACEMENT_FOR_ANALYSIS = 3;
        /// <summary>
        /// CheckPrediction accepts remaining-day counts from 0 to 730 inclusive.
        /// </summary>
        protected const ushort MINIMUM_REMAINING_DAYS_PREDICTION = 0;
        protected const ushort MAXIMUM_REMAINING_DAYS_PREDICTION = 730;                 // 2 years
        /// <summary>
        /// The capped slope spreads the newest level over at most this many days and at least one.
        /// </summary>
        protected const ushort PREDICTION_CAP = 365;                                    // Prediction of toner empty (0%) cannot be beyond 365 days of last reading
        /// <summary>
        /// Histories spanning fewer than this many days are back-filled to about a month by
        /// GenerateTonerHistoryForEarlyPrediction.
        /// </summary>
        protected const ushort MAXIMUM_DAYS_FOR_EARLY_PREDICTION = 30;
        /// <summary>
        /// A reading at or above this level immediately before a reading equal to TonerLowSetting
        /// marks a sudden drop for cycle reshaping.
        /// </summary>
        protected const ushort MINIMUM_LEVEL_FOR_OVERREPORTING_DROPOFF = 10;
        /// <summary>
        /// Floor, in pages, for the printing required since the previous replacement before a
        /// toner-low reading is accepted.
        /// </summary>
        protected const ushort MINIMUM_PAGE_COUNT_PER_TONER_REPLACEMENT = 400;

        public DateTime DateOfEmpty { get; protected set; }
        public DateTime DateOfLow { get; protected set; }
        /// <summary>
        /// Set by GetPagesToLowAndEmpty from the last adjusted level and an average page yield.
        /// </summary>
        public uint? PagesToEmpty { get; protected set; }
        public uint? PagesToLow { get; protected set; }

        /// <summary>
        /// InitialReading is the first reading left after trimming and zero removal; LastReading is
        /// captured at the very start of PreProcess, so it can hold a level of 0 that the zero
        /// filter later removes.
        /// </summary>
        public Tuple<DateTime, ushort, uint?> InitialReading { get; protected set; }
        public Tuple<DateTime, ushort, uint?> LastReading { get; protected set; }
        /// <summary>
        /// Distinct dates flagged by PreProcess divided by the number of readings, interpolated
        /// ones included.
        /// </summary>
        public double NoiseRatio { get; protected set; }
        /// <summary>
        /// Readings per calendar day across the span from first to newest reading, both ends
        /// counted.
        /// </summary>
        public double DataPointDensity { get; protected set; }
        /// <summary>
        /// Maps a gap length in days to how many gaps of that length occur, e.g. readings on days
        /// 1, 2, 5, 6 and 9 give {2: 2}.
        /// </summary>
        public Dictionary<uint, uint> MissingDataPoints { get; protected set; }
        /// <summary>
        /// Toner statistics come from the non-positive one-day changes after gap interpolation but
        /// before the daily fill; the counter statistics below come from GetCounterChangeStats.
        /// </summary>
        public int DailyTonerLevelChangeCount { get; protected set; }
        public double DailyTonerLevelChangeMean { get; protected set; }
        public double DailyTonerLevelChangeSD { get; protected set; }
        public double DailyTonerLevelChangeMinimum { get; protected set; }
        public double DailyTonerLevelChangeMaximum { get; protected set; }
        public double DailyTonerLevelChangeMedian { get; protected set; }
        public int DailyCounterChangeCount { get; protected set; }
        public double DailyCounterChangeMean { get; protected set; }
        public double DailyCounterChangeSD { get; protected set; }
        public double DailyCounterChangeMinimum { get; protected set; }
        public double DailyCounterChangeMaximum { get; protected set; }
        public double DailyCounterChangeMedian { get; protected set; }

        /// <summary>
        /// Working toner history: the key is the calendar date, the value the latest original
        /// timestamp on that day and its level. Not readonly because PreProcess replaces it with a
        /// copy of its snapshot.
        /// </summary>
        protected SortedDictionary<DateTime, Tuple<DateTime, ushort>> _tonerHistory = new SortedDictionary<DateTime, Tuple<DateTime, ushort>>();
        /// <summary>
        /// Counter history keyed the same way; GetCounterChangeStats removes entries in place, so
        /// later counter lookups see the cleaned series.
        /// </summary>
        protected readonly SortedDictionary<DateTime, Tuple<DateTime, uint>> _counterHistory = new SortedDictionary<DateTime, Tuple<DateTime, uint>>();
        /// <summary>
        /// One toner name and serial number per calendar day, the latest timestamp winning.
        /// </summary>
        public SortedDictionary<DateTime, Tuple<DateTime, string, string>> TonerNameAndSerialNumberHistory = new SortedDictionary<DateTime, Tuple<DateTime, string, string>>();
        /// <summary>
        /// Read by GetAdjustedConfidenceLevel: key Item1 is a month offset added to the newest
        /// reading date, and the value holds the lower and upper confidence values.
        /// </summary>
        protected readonly Dictionary<Tuple<short, short>, Tuple<short, short>> _samplingFactors = new Dictionary<Tuple<short, short>, Tuple<short, short>>();
        /// <summary>
        /// Date-to-level result of PreProcess after outlier removal and cycle reshaping; the linear
        /// prediction methods read it.
        /// </summary>
        public readonly SortedDictionary<DateTime, ushort> AdjustedTonerHistory = new SortedDictionary<DateTime, ushort>();

        /// <summary>
        /// Entries set aside per day by the two de-duplication methods, holding the original
        /// timestamp and value.
        /// </summary>
        public readonly List<Tuple<DateTime, ushort>> DuplicateTonerEntries = new List<Tuple<DateTime, ushort>>();
        public readonly List<Tuple<DateTime, uint>> DuplicateCounterEntries = new List<Tuple<DateTime, uint>>();

        public readonly List<Tuple<DateTime, ushort>> InvalidTonerEntries = new List<Tuple<DateTime, ushort>>();
        public readonly List<Tuple<DateTime, uint>> InvalidCounterEntries = new List<Tuple<DateTime, uint>>();

        /// <summary>
        /// Each skipped entry carries its original timestamp, its level or counter, and the reason
        /// text.
        /// </summary>
        public readonly List<Tuple<DateTime, ushort, string>> SkippedTonerEntries = new List<Tuple<DateTime, ushort, string>>();
        public readonly List<Tuple<DateTime, uint, string>> SkippedCounterEntries = new List<Tuple<DateTime, uint, string>>();

        /// <summary>
        /// Date, actual adjusted reading or null, running simulated level (null once below zero),
        /// and that day's change; rebuilt on each linear prediction.
        /// </summary>
        public readonly List<Tuple<DateTime, ushort?, double?, double?>> SimulatedLevelChanges = new List<Tuple<DateTime, ushort?, double?, double?>>();
        public readonly List<Tuple<DateTime, double>> LinearTrainingData = new List<Tuple<DateTime, double>>();
        /// <summary>
        /// Date, actual adjusted reading or null, and the projected level; the projection continues
        /// past the newest reading until it reaches zero.
        /// </summary>
        public readonly List<Tuple<DateTime, double?, double?>> LinearPredictionLevelChanges = new List<Tuple<DateTime, double?, double?>>();
        /// <summary>
        /// Projection from the newest reading toward zero; unlike the lists above it, it is not
        /// cleared before each run.
        /// </summary>
        public readonly List<Tuple<DateTime, double?>> LinearPredictedLevelsFromLastReading = new List<Tuple<DateTime, double?>>();

        /// <summary>
        /// Static, so every instance shares one generator; GetRandomPrediction is its only user
        /// here.
        /// </summary>
        protected static Random _rand = new Random();

        protected TonerReplacementPredictionModel()
        {

        }

        /// <summary>
        /// Picks a date 0 to 14 days after the newest reading, a lower value of -5 to -1 and an
        /// upper value of 0 to 15, since Random.Next excludes its upper bound. Needs at least one
        /// reading, because Last throws on an empty history.
        /// </summary>
        protected Tuple<DateTime, int, int> GetRandomPrediction()
        {
            DateTime startOfDayAfterLastTonerRead = _tonerHistory.Keys.Last().AddDays(_rand.Next(0, 15));
            int lowerConfidenceLevel = _rand.Next(-5, 0);
            int upperConfidenceLevel = _rand.Next(0, 16);

            return new Tuple<DateTime, int, int>(startOfDayAfterLastTonerRead, lowerConfidenceLevel, upperConfidenceLevel);
        }

        /// <summary>
        /// Rebuilds _tonerHistory with one reading per calendar day. Levels 0 to 100 are kept; when
        /// a day repeats, the later timestamp wins and the other reading goes to
        /// DuplicateTonerEntries, so 09:00 at 40 then 17:00 at 38 keeps 38. Equal timestamps keep
        /// the first one seen. A null input throws after the history has already been cleared.
        /// </summary>
        protected void RemoveInvalidOrDuplicateTonerEntries(IEnumerable<Tuple<DateTime, ushort>> tonerHistory)
        {
            _tonerHistory.Clear();

            if (tonerHistory == null)
            {
                throw new NotEnoughTonerHistoryException("The toner history is null.");
            }

            foreach (Tuple<DateTime, ushort> tonerEntry in tonerHistory)
            {
                if ((tonerEntry.Item2 >= 0) && (tonerEntry.Item2 <= 100))
                {
                    if (!_tonerHistory.Keys.Contains(tonerEntry.Item1.Date))
                    {
                        _tonerHistory.Add(tonerEntry.Item1.Date, new Tuple<DateTime, ushort>(tonerEntry.Item1, tonerEntry.Item2));
                    }
                    else
                    {
                        if (DateTime.Compare(tonerEntry.Item1, _tonerHistory[tonerEntry.Item1.Date].Item1) > 0)     // when duplicate, use the data from the most recent timestamp
                        {
                            DuplicateTonerEntries.Add(new Tuple<DateTime, ushort>(_tonerHistory[tonerEntry.Item1.Date].Item1, _tonerHistory[tonerEntry.Item1.Date].Item2));
                            _tonerHistory[tonerEntry.Item1.Date] = new Tuple<DateTime, ushort>(tonerEntry.Item1, tonerEntry.Item2);
                        }
                        else
                        {
                            DuplicateTonerEntries.Add(new Tuple<DateTime, ushort>(tonerEntry.Item1, tonerEntry.Item2));
                        }
                    }
                }
                else
                {
                    InvalidTonerEntries.Add(new Tuple<DateTime, ushort>(tonerEntry.Item1, tonerEntry.Item2));
                }
            }
        }

        /// <summary>
        /// Same per-day reduction for page counters, except that a null input just leaves the
        /// counter history empty; the counter-based steps here check for an empty counter history
        /// before using it.
        /// </summary>
        protected void RemoveInvalidOrDuplicateCounterEntries(IEnumerable<Tuple<DateTime, uint>> counterHistory)
        {
            _counterHistory.Clear();

            if (counterHistory == null)
            {
                return;
            }

            foreach (Tuple<DateTime, uint> counterEntry in counterHistory)
            {
                if (counterEntry.Item2 >= 0)
                {
                    if (!_counterHistory.Keys.Contains(counterEntry.Item1.Date))
                    {
                        _counterHistory.Add(counterEntry.Item1.Date, new Tuple<DateTime, uint>(counterEntry.Item1, counterEntry.Item2));
                    }
                    else
                    {
                        if (DateTime.Compare(counterEntry.Item1, _counterHistory[counterEntry.Item1.Date].Item1) > 0)     // when duplicate, use the data from the most recent timestamp
                        {
                            DuplicateCounterEntries.Add(new Tuple<DateTime, uint>(_counterHistory[counterEntry.Item1.Date].Item1, _counterHistory[counterEntry.Item1.Date].Item2));
                            _counterHistory[counterEntry.Item1.Date] = new Tuple<DateTime, uint>(counterEntry.Item1, counterEntry.Item2);
                        }
                        else
                        {
                            DuplicateCounterEntries.Add(new Tuple<DateTime, uint>(counterEntry.Item1, counterEntry.Item2));
                        }
                    }
                }
                else
                {
                    InvalidCounterEntries.Add(new Tuple<DateTime, uint>(counterEntry.Item1, counterEntry.Item2));
                }
            }
        }

        /// <summary>
        /// Requires at least one toner reading, otherwise throws; it then turns the bypass on, so a
        /// later GetSimulatedLevelChanges skips its minimum-replacement check.
        /// </summary>
        protected void ValidateInputs()
        {
            if (_tonerHistory.Count == 0)
            {
                throw new NotEnoughTonerHistoryException("There is no toner history to analyze.");
            }

            BypassMinimumTonerReplacementCheck = true;
        }

        /// <summary>
        /// For each reading after the first up to endDate, returns the change from the previous
        /// reading when the two are exactly one day apart, otherwise null. E.g. 50 on day 1, 48 on
        /// day 2 and 45 on day 5 give day 2: -2 and day 5: null. Callers filter with Value &lt;= 0,
        /// which drops the nulls, since a lifted comparison with null is false, and also drops
        /// rises.
        /// </summary>
        protected SortedList<DateTime, double?> GetActualLevelChanges(DateTime endDate)
        {
            SortedList<DateTime, double?> levelChanges = new SortedList<DateTime, double?>();

            DateTime startDate = _tonerHistory.First().Key;
            double startLevel = _tonerHistory.First().Value.Item2;

            int counter = 0;

            foreach (var tonerEntry in _tonerHistory)
            {
                if (tonerEntry.Key > endDate)
                {
                    break;
                }

                if (counter > 0)
                {
                    if ((tonerEntry.Key - startDate).Days == 1)   // only compute if the difference between the two consecutive readings is 1
                    {
                        levelChanges.Add(tonerEntry.Key, tonerEntry.Value.Item2 - startLevel);
                    }
                    else
                    {
                        levelChanges.Add(tonerEntry.Key, null);
                    }
                }

                startDate = tonerEntry.Key;
                startLevel = tonerEntry.Value.Item2;
                counter++;
            }

            return levelChanges;
        }

        /// <summary>
        /// Spreads each change between consecutive adjusted readings evenly over the days of its
        /// gap, e.g. 50 on day 1 then 43 on day 3 gives day 2 and day 3 each -3.5. In the same pass
        /// it recounts replacements, records each with the counters on its two dates, then
        /// refreshes the page estimates; the count check throws only while the bypass flag is
        /// false.
        /// </summary>
        protected IList<Tuple<DateTime, double>> GetSimulatedLevelChanges(DateTime baseDate, DateTime endDate)
        {
            IList<Tuple<DateTime, double>> levelChanges = new List<Tuple<DateTime, double>>();

            DateTime startDate = baseDate;
            ushort startLevel = AdjustedTonerHistory.First().Value;

            int counter = 0;

            TonerReplacementCount = 0;
            TonerReplacementHistoryFromAdjustedInput = new List<Tuple<DateTime, ushort, uint?, DateTime, ushort, uint?>>();

            foreach (var tonerEntry in AdjustedTonerHistory)
            {
                if (tonerEntry.Key > endDate)
                {
                    break;
                }

                if (counter > 0)
                {
                    int daysBetweenReadings = (tonerEntry.Key - startDate).Days;
                    // Division in double, so the per-day change keeps its fraction. Example: -7
                    // over 2 days gives -3.5.
                    double avgLevelChange = (double)(tonerEntry.Value - startLevel) / (tonerEntry.Key - startDate).Days;

                    for (int i = 0; i < daysBetweenReadings; i++)
                    {
                        levelChanges.Add(new Tuple<DateTime, double>(startDate.AddDays(i + 1), avgLevelChange));
                    }

                    // The comparison is strict, so a rise of exactly 60 is not a replacement; a
                    // counter is attached only when one exists on that exact day.
                    if (tonerEntry.Value - startLevel > MINIMUM_TONER_REPLACEMENT_THRESHOLD)
                    {
                        TonerReplacementCount++;
                        uint? counterAtStart = null;
                        uint? counterAtEnd = null;

                        if (_counterHistory.ContainsKey(startDate))
                        {
                            counterAtStart = _counterHistory[startDate].Item2;
                        }

                        if (_counterHistory.ContainsKey(tonerEntry.Key))
                        {
                            counterAtEnd = _counterHistory[tonerEntry.Key].Item2;
                        }

                        TonerReplacementHistoryFromAdjustedInput.Add(new Tuple<DateTime, ushort, uint?, DateTime, ushort, uint?>(startDate, startLevel, counterAtStart, tonerEntry.Key, tonerEntry.Value, counterAtEnd));
                    }
                }

                startDate = tonerEntry.Key;
                startLevel = tonerEntry.Value;
                counter++;
            }

            // Runs after the loop so the replacement list it reads is complete.
            GetPagesToLowAndEmpty();

            // 30.436875 is the mean month length in days (365.2425 / 12); the figure only feeds
            // the message text.
            double monthsOfHistory = (AdjustedTonerHistory.Keys.Last() - AdjustedTonerHistory.Keys.First()).Days / 30.436875;

            if (BypassMinimumTonerReplacementCheck == false)
            {
                if (TonerReplacementCount < MINIMUM_TONER_REPLACEMENT_FOR_ANALYSIS)
                {
                    string Message = String.Format("There is not enough toner history for analysis. At least {0} months of data is needed but only {1} month(s) of data is supplied or at least {2} toner replacements are needed but only {3} toner replacement(s) were identified.", MINIMUM_TONER_HISTORY_FOR_ANALYSIS, Math.Round(monthsOfHistory, 2), MINIMUM_TONER_REPLACEMENT_FOR_ANALYSIS, TonerReplacementCount);
                    throw new NotEnoughTonerHistoryException(Message);
                }
            }

            return levelChanges;
        }

        /// <summary>
        /// Estimates pages left to low and to empty from the last adjusted level. With more than
        /// one replacement, the page yield is the average counter difference between successive
        /// replacement end points whose counters are both known; e.g. an average of 3000, last
        /// level 40 and low setting 10 give 900 pages to low and 1200 to empty. If no pair has both
        /// counters, both properties keep their earlier values.
        /// </summary>
        private void GetPagesToLowAndEmpty()
        {
            uint? previousCounter = null;
            uint? currentCounter = null;
            List<uint> pagesBetweenReplacements = new List<uint>();

            if (TonerReplacementHistoryFromAdjustedInput.Count > 1)
            {
                for (int i = 0; i < TonerReplacementHistoryFromAdjustedInput.Count; i++)
                {
                    currentCounter = TonerReplacementHistoryFromAdjustedInput[i].Item6;

                    if (i > 0 && previousCounter != null && currentCounter != null)
                    {
                        pagesBetweenReplacements.Add(currentCounter.Value - previousCounter.Value);
                    }

                    previousCounter = currentCounter;
                }

                if (pagesBetweenReplacements.Count > 0)
                {
                    double averagePagesPerReplacement = pagesBetweenReplacements.Average(s => (long)s);
                    double lastLevel = AdjustedTonerHistory.Last().Value;

                    PagesToLow = lastLevel <= TonerLowSetting ? 0u : Convert.ToUInt32(Math.Round(lastLevel / 100.0 * averagePagesPerReplacement - TonerLowSetting / 100.0 * averagePagesPerReplacement, 0));
                    PagesToEmpty = Convert.ToUInt32(Math.Round(lastLevel / 100.0 * averagePagesPerReplacement, 0));
                    return;
                }
            }
            else
            {
                // With zero or one replacement it derives pages per level point from consecutive
                // drops that have counters on both dates, e.g. counter 1000 to 1300 while the
                // level falls 50 to 47 gives 100. Without any such pair it uses 100 pages per
                // point.
                int counter = 0;
                DateTime previousDate = AdjustedTonerHistory.First().Key;
                ushort previousLevel = 0;
                List<double> pagesPerLevel = new List<double>();

                foreach (KeyValuePair<DateTime, ushort> tonerEntry in AdjustedTonerHistory)
                {
                    if (counter > 0 && tonerEntry.Value - previousLevel < 0 && _counterHistory.ContainsKey(tonerEntry.Key) && _counterHistory.ContainsKey(previousDate))
                    {
                        double pages = (double)(_counterHistory[tonerEntry.Key].Item2 - _counterHistory[previousDate].Item2) / (double)(tonerEntry.Value - previousLevel);
                        pages = Math.Abs(pages);
                        pagesPerLevel.Add(pages);
                    }

                    previousDate = tonerEntry.Key;
                    previousLevel = tonerEntry.Value;
                    counter++;
                }

                double averagePagesPerLevel = pagesPerLevel.Count == 0 ? 0 : pagesPerLevel.Average(s => s);

                if (averagePagesPerLevel == 0)
                {
                    averagePagesPerLevel = 100;
                }

                ushort lastLevel = AdjustedTonerHistory.Last().Value;

                // Both estimates round to whole pages; at or below the low setting, pages to low
                // is 0.
                PagesToLow = lastLevel <= TonerLowSetting ? 0u : Convert.ToUInt32(Math.Round((lastLevel - TonerLowSetting) * averagePagesPerLevel, 0));
                PagesToEmpty = Convert.ToUInt32(Math.Round(lastLevel * averagePagesPerLevel, 0));
            }
        }

        /// <summary>
        /// Computes daily counter-change statistics and returns false with NaN values when there
        /// are no counters. Counter decreases are removed from _counterHistory in place, one per
        /// pass, and passes repeat until none remain; changes are spread per day as in
        /// GetSimulatedLevelChanges. E.g. 1000, 1200, 900, 1500 on consecutive days: the fall to
        /// 900 removes that day, and the second pass over 1000, 1200, 1500 is clean.
        /// </summary>
        protected bool GetCounterChangeStats(out Tuple<double, double> counterChangeDailyStats)
        {
            counterChangeDailyStats = new Tuple<double, double>(double.NaN, double.NaN);

            if (_counterHistory.Count == 0)
            {
                return false;
            }

            DateTime startDate = _counterHistory.First().Key;
            DateTime endDate = _counterHistory.Last().Key;

            IList<Tuple<DateTime, double>> levelChanges = new List<Tuple<DateTime, double>>();

            DateTime start = startDate;
            double startLevel = _counterHistory.First().Value.Item2;

            bool needsCleaning = false;

            do
            {
                needsCleaning = false;

                levelChanges.Clear();
                List<DateTime> emptyCounterOutput = new List<DateTime>();

                int counter = 0;

                foreach (var outputEntry in _counterHistory)
                {
                    if (outputEntry.Key > endDate)
                    {
                        break;
                    }

                    if (counter > 0)
                    {
                        int daysBetweenOutputs = (outputEntry.Key - start).Days;
                        double avgOutputChange = (outputEntry.Value.Item2 - startLevel) / (outputEntry.Key - start).Days;

                        if (avgOutputChange < 0)
                        {
                            needsCleaning = true;

                            // When the very first step falls, the first entry is removed because
                            // it is higher than the one after it; a later fall removes the later,
                            // lower entry.
                            if (counter == 1)
                            {
                                emptyCounterOutput.Add(_counterHistory.Keys.First());
                                break;
                            }
                            else
                            {
                                emptyCounterOutput.Add(outputEntry.Key);
                                break;
                            }
                        }

                        for (int i = 0; i < daysBetweenOutputs; i++)
                        {
                            levelChanges.Add(new Tuple<DateTime, double>(start.AddDays(i + 1), avgOutputChange));
                        }
                    }

                    start = outputEntry.Key;
                    startLevel = outputEntry.Value.Item2;
                    counter++;
                }

                foreach (DateTime emptyTimestamp in emptyCounterOutput)
                {
                    _counterHistory.Remove(emptyTimestamp);
                }
            }
            while (needsCleaning);

            (double mean, double standardDeviation) = levelChanges.Select(s => s.Item2).MeanStandardDeviation();
            // Each statistic covers the spread daily values of the final clean pass; the returned
            // mean and SD pair is what PreProcess uses for its counter range check.
            double median = levelChanges.Select(s => s.Item2).Median();
            double minimum = levelChanges.Select(s => s.Item2).Minimum();
            double maximum = levelChanges.Select(s => s.Item2).Maximum();
            DailyCounterChangeCount = levelChanges.Count();
            DailyCounterChangeMinimum = minimum;
            DailyCounterChangeMaximum = maximum;
            DailyCounterChangeMean = mean;
            DailyCounterChangeSD = standardDeviation;
            DailyCounterChangeMedian = median;

            counterChangeDailyStats = new Tuple<double, double>(mean, standardDeviation);

            return true;
        }

        /// <summary>
        /// Returns the average daily counter change between the nearest counter date strictly
        /// before currentDate and the nearest one on or after it, e.g. 1000 on Monday and 1600 on
        /// Thursday give 200 for Wednesday. Returns null with fewer than two counters or when
        /// either search runs past the first or last counter date.
        /// </summary>
        protected double? GetCounterChange(DateTime currentDate)
        {
            DateTime previousDate = currentDate.AddDays(-1);
            DateTime nextDate = currentDate;

            if (_counterHistory.Count > 1)      // counter change is only used when there are more than 1 output entries 
            {
                DateTime firstDate = _counterHistory.Keys.Min();
                DateTime lastDate = _counterHistory.Keys.Max();

                while (!_counterHistory.ContainsKey(previousDate))
                {
                    previousDate = previousDate.AddDays(-1);

                    if (previousDate < firstDate)
                    {
                        break;
                    }
                }

                while (!_counterHistory.ContainsKey(nextDate))
                {
                    nextDate = nextDate.AddDays(1);

                    if (nextDate > lastDate)
                    {
                        break;
                    }
                }

                if (_counterHistory.ContainsKey(nextDate) && _counterHistory.ContainsKey(previousDate))
                {
                    double endCounter = _counterHistory[nextDate].Item2;
                    double startCounter = _counterHistory[previousDate].Item2;

                    return (endCounter - startCounter) / ((nextDate - previousDate).Days);
                }
            }

            return null;
        }

        /// <summary>
        /// Flags toner readings whose level differs from the reading on the earlier date of a pair
        /// of consecutive, equal counter entries, across the days up to and including the later
        /// counter date. The windows do not overlap, so a date is flagged once; removal waits until
        /// after the loop so the dictionary is not modified while it is enumerated.
        /// </summary>
        protected void RemoveTonerEntriesWithNoCounterChange()
        {
            if (_counterHistory.Count == 0)
            {
                return;
            }

            DateTime previousDate = _counterHistory.First().Key;
            uint previousCounter = _counterHistory.First().Value.Item2;
            List<Tuple<DateTime, DateTime, ushort, ushort, uint>> skippedTonerPeriods = new List<Tuple<DateTime, DateTime, ushort, ushort, uint>>();

            uint counter = 0;

            foreach (KeyValuePair<DateTime, Tuple<DateTime, uint>> outputEntry in _counterHistory)
            {
                if (counter > 0 && outputEntry.Value.Item2 - previousCounter == 0 && _tonerHistory.ContainsKey(previousDate))
                {
                    ushort previousLevel = _tonerHistory[previousDate].Item2;

                    for (DateTime date = previousDate.AddDays(1); date <= outputEntry.Key; date = date.AddDays(1))
                    {
                        if (_tonerHistory.ContainsKey(date))
                        {
                            if ((_tonerHistory[date].Item2 - previousLevel) != 0)
                            {
                                skippedTonerPeriods.Add(new Tuple<DateTime, DateTime, ushort, ushort, uint>(date, previousDate, _tonerHistory[date].Item2, previousLevel, previousCounter));
                            }
                        }
                    }
                }

                previousDate = outputEntry.Key;
                previousCounter = outputEntry.Value.Item2;
                counter++;
            }

            foreach (Tuple<DateTime, DateTime, ushort, ushort, uint> skippedTonerPeriod in skippedTonerPeriods)
            {
                SkippedTonerEntries.Add(new Tuple<DateTime, ushort, string>(_tonerHistory[skippedTonerPeriod.Item1].Item1, _tonerHistory[skippedTonerPeriod.Item1].Item2, String.Format("This data point was skipped because toner level changed between {0} and {1} from {2} to {3} without the counter (= {4}) changing in the same time period.", skippedTonerPeriod.Item2.ToString(), skippedTonerPeriod.Item1.ToString(), skippedTonerPeriod.Item4, skippedTonerPeriod.Item3, skippedTonerPeriod.Item5)));
                _tonerHistory.Remove(skippedTonerPeriod.Item1);
            }
        }

        /// <summary>
        /// Only for histories spanning under 30 days: replaces _tonerHistory with a series covering
        /// the 31 days before the newest reading plus that day. Known readings are kept; missing
        /// days are back-filled from the day after by subtracting the mean non-positive daily
        /// change, with no change on weekends, so earlier days come out higher. The mean comes from
        /// one-day pairs, else from changes spread over gaps, else 0.
        /// </summary>
        protected void GenerateTonerHistoryForEarlyPrediction()
        {
            DateTime start = _tonerHistory.First().Key;
            DateTime end = _tonerHistory.Last().Key;

            if ((end - start).Days < MAXIMUM_DAYS_FOR_EARLY_PREDICTION)
            {
                SortedDictionary<DateTime, Tuple<DateTime, double>> simulatedTonerHistory = new SortedDictionary<DateTime, Tuple<DateTime, double>>();

                SortedList<DateTime, double?> levelChangesFromReadings = GetActualLevelChanges(end);
                // Rises and nulls fall out here, leaving only drops and flat days.
                List<double> validDailyLevelChanges = levelChangesFromReadings.Where(s => s.Value <= 0).Select(s => Convert.ToDouble(s.Value)).ToList();

                double mean = Double.NaN;

                if (validDailyLevelChanges.Count > 0)
                {
                    mean = validDailyLevelChanges.MeanStandardDeviation().Item1;
                }
                else
                {
                    DateTime tonerHistoryStartDate = _tonerHistory.First().Key;
                    double tonerHistoryStartLevel = _tonerHistory.First().Value.Item2;

                    levelChangesFromReadings.Clear();

                    int counter = 0;

                    foreach (var tonerEntry in _tonerHistory)
                    {
                        if (tonerEntry.Key > end)
                        {
                            break;
                        }

                        // Each gap's change is spread over its days so that gapped readings can
                        // still give a mean.
                        if (counter > 0)
                        {
                            double levelChange = (tonerEntry.Value.Item2 - tonerHistoryStartLevel) / (tonerEntry.Key - tonerHistoryStartDate).Days;

                            for (int i = 0; i < (tonerEntry.Key - tonerHistoryStartDate).Days; i++)
                            {
                                levelChangesFromReadings.Add(tonerHistoryStartDate.AddDays(i + 1), levelChange);
                            }
                        }

                        tonerHistoryStartDate = tonerEntry.Key;
                        tonerHistoryStartLevel = tonerEntry.Value.Item2;
                        counter++;
                    }

                    validDailyLevelChanges = levelChangesFromReadings.Where(s => s.Value <= 0).Select(s => Convert.ToDouble(s.Value)).ToList();

                    if (validDailyLevelChanges.Count > 0)
                    {
                        mean = validDailyLevelChanges.MeanStandardDeviation().Item1;
                    }
                    else
                    {
                        mean = 0;
                    }
                }

                // The fill runs one day beyond endDate, because the check follows the fill: with
                // the newest reading on day 40 it stops after writing day 9.
                DateTime date = end;
                DateTime endDate = end.AddDays(-MAXIMUM_DAYS_FOR_EARLY_PREDICTION);
                simulatedTonerHistory[date] = new Tuple<DateTime, double>(_tonerHistory[end].Item1, (double)_tonerHistory[end].Item2);
                double previousLevel = _tonerHistory[end].Item2;

                do
                {
                    date = date.AddDays(-1);

                    if (_tonerHistory.ContainsKey(date))
                    {
                        simulatedTonerHistory[date] = new Tuple<DateTime, double>(_tonerHistory[date].Item1, (double)_tonerHistory[date].Item2);
                    }
                    else
                    {
                        double meanLevelChange = mean;

                        if (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday)
                        {
                            meanLevelChange = 0;
                        }

                        // The mean is zero or negative, so stepping back in time adds level, e.g.
                        // 40 with a mean of -1.5 gives 41.5 for the day before.
                        double levelChange = previousLevel - meanLevelChange;
                        if (levelChange > 100) levelChange = 0;

                        simulatedTonerHistory[date] = new Tuple<DateTime, double>(date, levelChange);
                    }

                    previousLevel = simulatedTonerHistory[date].Item2;
                }
                while (date >= endDate);

                // If the oldest day is not a Monday, the first Monday after it is lifted to equal
                // the day before it and the same offset is added to every later day, newest
                // included; days before that Monday stay as they were. E.g. Sunday 50 and Monday
                // 48.5 give an offset of 1.5.
                if (simulatedTonerHistory.First().Key.DayOfWeek != DayOfWeek.Monday)
                {
                    bool adjustmentIsDone = false;
                    double previousLevel2 = simulatedTonerHistory.First().Value.Item2;
                    double levelChangeAdjustment = 0;

                    date = simulatedTonerHistory.First().Key.AddDays(1);     // get 2nd oldest entry from 30 days ago

                    for (; date <= end; date = date.AddDays(1))
                    {
                        if (date.DayOfWeek == DayOfWeek.Monday && adjustmentIsDone == false)      // on Monday
                        {
                            levelChangeAdjustment = previousLevel2 - simulatedTonerHistory[date].Item2;
                            adjustmentIsDone = true;
                        }

                        simulatedTonerHistory[date] = new Tuple<DateTime, double>(date, simulatedTonerHistory[date].Item2 + levelChangeAdjustment);
                        previousLevel2 = simulatedTonerHistory[date].Item2;
                    }
                }

                // Levels are rounded to whole percent when written back; back-filled days carry
                // midnight timestamps.
                _tonerHistory.Clear();

                foreach (KeyValuePair<DateTime, Tuple<DateTime, double>> tonerEntry in simulatedTonerHistory)
                {
                    _tonerHistory[tonerEntry.Key] = new Tuple<DateTime, ushort>(tonerEntry.Value.Item1, (ushort)Math.Round(tonerEntry.Value.Item2, 0));
                }
            }
        }

        /// <summary>
        /// Rescales one cycle with a straight-line map that keeps the cycle's first level and sends
        /// the level (top - bottom) to zero: new = (level - diff) * first / (first - diff). E.g.
        /// first 100 and a drop from 60 to 10: diff 50, factor 2, so 80 becomes 60 and 60 becomes
        /// 20. It applies only when first exceeds diff, and any result outside 0 to 100 keeps the
        /// original level, so 10 here stays 10.
        /// </summary>
        protected List<Tuple<DateTime, ushort>> EnhanceDShapedCycle(double levelAtTopOfDropOff, double levelAtBottomOfDropOff, DateTime startDate, DateTime endDate, List<Tuple<DateTime, double>> cycle)
        {
            List<Tuple<DateTime, ushort>> enhancedDShapedCycle = new List<Tuple<DateTime, ushort>>();

            double dropOff = cycle.First().Item2;
            double levelDiffBetweenDropOffTopAndBottom = levelAtTopOfDropOff - levelAtBottomOfDropOff;

            foreach (Tuple<DateTime, double> levelPoint in cycle)
            {
                double newLevelPoint = levelPoint.Item2;

                if (dropOff - levelDiffBetweenDropOffTopAndBottom > 0)
                {
                    newLevelPoint = (levelPoint.Item2 - levelDiffBetweenDropOffTopAndBottom) * (dropOff / (dropOff - levelDiffBetweenDropOffTopAndBottom));   // enhancing D-shaped graph if dropoff has not reached zero
                }

                if (newLevelPoint > 100 || newLevelPoint < 0)
                {
                    newLevelPoint = levelPoint.Item2;
                }

                Tuple<DateTime, ushort> enhancedLevelPoint = new Tuple<DateTime, ushort>(levelPoint.Item1, Convert.ToUInt16(Math.Round(newLevelPoint, 0)));
                enhancedDShapedCycle.Add(enhancedLevelPoint);
            }

            return enhancedDShapedCycle;
        }

        /// <summary>
        /// Splits the daily grid into cycles at each rise of 50 or more from the last non-null
        /// level, skipping null days, and returns the cycles in order with levels rounded to whole
        /// percent. A cycle before the last is reshaped when a reading equals TonerLowSetting right
        /// after a reading of at least 10, or otherwise has its final point forced to
        /// TonerLowSetting when the point before it is at least 10. The second-to-last cycle's
        /// drop-off is kept for the last cycle.
        /// </summary>
        protected List<List<Tuple<DateTime, ushort>>> EnhanceDShapedTonerCycles(SortedList<DateTime, double?> adjustedTonerHistory)
        {
            List<List<Tuple<DateTime, double>>> tonerCycles = new List<List<Tuple<DateTime, double>>>();
            bool isFirstEntry = true;
            double previousLevel = 0;
            List<Tuple<DateTime, double>> tempCycle = new List<Tuple<DateTime, double>>();

            foreach (KeyValuePair<DateTime, double?> outputEntry in adjustedTonerHistory)
            {
                if (outputEntry.Value == null)
                {
                    continue;
                }

                if (isFirstEntry)
                {
                    isFirstEntry = false;
                }
                else
                {
                    double? levelChange = outputEntry.Value - previousLevel;

                    if (levelChange >= MINIMUM_TONER_REPLACEMENT_THRESHOLD_FOR_DSHAPED_PATTERNS)
                    {
                        tonerCycles.Add(tempCycle);
                        tempCycle = new List<Tuple<DateTime, double>>();
                    }
                }

                tempCycle.Add(new Tuple<DateTime, double>(outputEntry.Key, (double)outputEntry.Value));

                previousLevel = (double)outputEntry.Value;
            }

            tonerCycles.Add(tempCycle);      // add the last (or only) cycle

            List<List<Tuple<DateTime, ushort>>> enhancedList = new List<List<Tuple<DateTime, ushort>>>();
            IsPreviousCycleDShaped = false;
            double prevCycleDropOff = 0;
            double prevCycleLevelAtBottomOfDropOff = 0;
            int cycleCounter = 0;

            foreach (List<Tuple<DateTime, double>> cycle in tonerCycles)
            {
                bool isDShaped = false;

                DateTime startDate = cycle.First().Item1;
                DateTime endDate = cycle.Last().Item1;

                double dropOff = 0;
                double levelAtBottomOfDropOff = 0;

                // The last cycle has no drop of its own yet, so it is reshaped with the previous
                // cycle's drop-off or, if that cycle was left alone, only rounded.
                if (cycleCounter == tonerCycles.Count - 1)    // if last cycle
                {
                    if (IsPreviousCycleDShaped)
                    {
                        double dropOffAmount = cycle.First().Item2;
                        double adjustedDropOff = prevCycleDropOff - prevCycleLevelAtBottomOfDropOff;

                        // If borrowing the previous gap would map the last reading below
                        // TonerLowSetting, the top of the drop is lowered one point at a time
                        // until the mapped value stays at or above it or the top meets the bottom.
                        // E.g. a drop from 60 to 10, a last cycle starting at 100 and ending at
                        // 30, low 10: the gap shrinks from 50 to 22, where 30 maps to about 10.3.
                        if ((cycle.Last().Item2 - adjustedDropOff) * (dropOffAmount / (dropOffAmount - adjustedDropOff)) < TonerLowSetting)
                        {
                            while (prevCycleDropOff > prevCycleLevelAtBottomOfDropOff)    // constrain the DS drop off so that the enhanced last reading is not reaching low below toner low setting
                            {
                                prevCycleDropOff--;
                                adjustedDropOff = prevCycleDropOff - prevCycleLevelAtBottomOfDropOff;

                                if ((cycle.Last().Item2 - adjustedDropOff) * (dropOffAmount / (dropOffAmount - adjustedDropOff)) >= TonerLowSetting)
                                {
                                    break;
                                }
                            }
                        }

                        List<Tuple<DateTime, ushort>> enhancedCycle = EnhanceDShapedCycle(prevCycleDropOff, prevCycleLevelAtBottomOfDropOff, cycle.First().Item1, cycle.Last().Item1, cycle);
                        enhancedList.Add(enhancedCycle);
                    }
                    else      // no need to do enhancement
                    {
                        List<Tuple<DateTime, ushort>> enhancedCycle = new List<Tuple<DateTime, ushort>>();

                        foreach (Tuple<DateTime, double> cyclePoint in cycle)
                        {
                            enhancedCycle.Add(new Tuple<DateTime, ushort>(cyclePoint.Item1, Convert.ToUInt16(Math.Round(cyclePoint.Item2, 0))));
                        }

                        enhancedList.Add(enhancedCycle);
                    }
                }
                else
                {
                    isFirstEntry = true;

                    foreach (Tuple<DateTime, double> cyclePoint in cycle)       // determine the drop off and level at the bottom of drop off
                    {
                        if (isFirstEntry)
                        {
                            startDate = cyclePoint.Item1;
                            isFirstEntry = false;
                        }
                        else
                        {
                            // Only an exact match with TonerLowSetting counts, and the search
                            // stops at the first one.
                            if (cyclePoint.Item2 == TonerLowSetting && previousLevel >= MINIMUM_LEVEL_FOR_OVERREPORTING_DROPOFF)
                            {
                                dropOff = previousLevel;
                                levelAtBottomOfDropOff = cyclePoint.Item2;
                                endDate = cyclePoint.Item1;
                                isDShaped = true;
                                break;
                            }
                        }

                        previousLevel = cyclePoint.Item2;
                    }

                    // Without an exact low reading, a high second-to-last point turns the final
                    // point into the bottom of the drop; this rewrites the list held in
                    // tonerCycles itself.
                    if (!isDShaped && cycleCounter < tonerCycles.Count - 1)
                    {
                        if (cycle.Count > 1)
                        {
                            if (cycle[cycle.Count - 2].Item2 >= MINIMUM_LEVEL_FOR_OVERREPORTING_DROPOFF)     // if last band before the next toner replacement is last reading
                            {
                                cycle[cycle.Count - 1] = new Tuple<DateTime, double>(cycle[cycle.Count - 1].Item1, TonerLowSetting);  // mandate last data point to drop off to toner low setting
                                dropOff = cycle[cycle.Count - 2].Item2;
                                endDate = cycle[cycle.Count - 2].Item1;
                                levelAtBottomOfDropOff = cycle[cycle.Count - 1].Item2;
                                isDShaped = true;          // now this cycle is D-shaped since we enforced drop off
                            }
                        }
                    }

                    if (isDShaped)
                    {
                        List<Tuple<DateTime, ushort>> dShapedCycle = EnhanceDShapedCycle(dropOff, levelAtBottomOfDropOff, startDate, endDate, cycle);       // enhance D-shaped graph if given
                        enhancedList.Add(dShapedCycle);
                    }
                    else      // no need to do enhancement
                    {
                        List<Tuple<DateTime, ushort>> enhancedCycle = new List<Tuple<DateTime, ushort>>();

                        foreach (Tuple<DateTime, double> cyclePoint in cycle)
                        {
                            enhancedCycle.Add(new Tuple<DateTime, ushort>(cyclePoint.Item1, Convert.ToUInt16(Math.Round(cyclePoint.Item2, 0))));
                        }

                        enhancedList.Add(enhancedCycle);
                    }

                    // Only the second-to-last cycle's values are kept for the last cycle;
                    // cycleCounter advances only in this branch, which is enough because the last
                    // cycle ends the loop.
                    if (cycleCounter == tonerCycles.Count - 2 && cycleCounter >= 0)
                    {
                        IsPreviousCycleDShaped = isDShaped;
                        prevCycleDropOff = dropOff;
                        prevCycleLevelAtBottomOfDropOff = levelAtBottomOfDropOff;
                    }

                    cycleCounter++;
                }
            }

            return enhancedList;
        }

        /// <summary>
        /// Builds TonerReplacementHistoryFromOriginalInput from rises of more than 60 in the
        /// current _tonerHistory, then, newest first, checks each reading exactly at
        /// TonerLowSetting against the replacements that ended before it. When more than one did
        /// and the counters are known, a low reading reached after fewer pages than a threshold
        /// since the latest of them is added to tonerEntriesToRemove, which the caller owns;
        /// nothing is removed here.
        /// </summary>
        protected void ValidateTonerLowLevelAgainstTonerReplacementCycles(List<Tuple<DateTime, string>> tonerEntriesToRemove)
        {
            TonerReplacementHistoryFromOriginalInput = new List<Tuple<DateTime, ushort, uint?, DateTime, ushort, uint?>>();
            DateTime infoStartDate = _tonerHistory.First().Key;
            ushort infoStartLevel = _tonerHistory.First().Value.Item2;
            DateTime endDate = _tonerHistory.Last().Key;

            int counter = 0;

            foreach (var tonerEntry in _tonerHistory)
            {
                if (tonerEntry.Key > endDate)
                {
                    break;
                }

                if (counter > 0)
                {
                    double levelChange = tonerEntry.Value.Item2 - infoStartLevel;

                    if (levelChange > MINIMUM_TONER_REPLACEMENT_THRESHOLD)      // when level of the given band is higher than level of the previous band by more than 60
                    {
                        uint? counterAtStart = null;
                        uint? counterAtEnd = null;

                        if (_counterHistory.ContainsKey(infoStartDate))
                        {
                            counterAtStart = _counterHistory[infoStartDate].Item2;
                        }

                        if (_counterHistory.ContainsKey(tonerEntry.Key))
                        {
                            counterAtEnd = _counterHistory[tonerEntry.Key].Item2;
                        }

                        TonerReplacementHistoryFromOriginalInput.Add(new Tuple<DateTime, ushort, uint?, DateTime, ushort, uint?>(infoStartDate, infoStartLevel, counterAtStart, tonerEntry.Key, tonerEntry.Value.Item2, counterAtEnd));
                    }
                }

                infoStartDate = tonerEntry.Key;
                infoStartLevel = tonerEntry.Value.Item2;

                counter++;
            }

            foreach (var tonerEntry in _tonerHistory.Reverse())
            {
                if (tonerEntry.Value.Item2 == TonerLowSetting)
                {
                    uint minUsageBetweenTonerBands = MINIMUM_PAGE_COUNT_PER_TONER_REPLACEMENT;
                    var tonerReplicationForLevel = TonerReplacementHistoryFromOriginalInput.Where(w => w.Item4 < tonerEntry.Key);
                    // Pages printed between successive earlier replacement end points, skipping
                    // pairs with a null counter.
                    List<uint> pagesPrintedBetweenTonerBands = new List<uint>();

                    if (tonerReplicationForLevel.Count() > 1)
                    {
                        uint? previousCounter = tonerReplicationForLevel.First().Item6;

                        counter = 0;

                        foreach (var tonerReplacement in tonerReplicationForLevel)
                        {
                            if (counter > 0)
                            {
                                if (tonerReplacement.Item6 != null && previousCounter != null)
                                {
                                    pagesPrintedBetweenTonerBands.Add((uint)(tonerReplacement.Item6 - previousCounter));
                                }
                            }

                            previousCounter = tonerReplacement.Item6;
                            counter++;
                        }
                    }

                    minUsageBetweenTonerBands = MINIMUM_PAGE_COUNT_PER_TONER_REPLACEMENT;

                    // The threshold grows with the number of earlier replacements: 68 % of the
                    // smallest gap for 2, 82 % for 3, 95 % for 4, the full smallest gap for 5 or
                    // more, never below 400. E.g. 3 replacements with gaps of 3000 and 2500 pages
                    // give 2050, so a low reading 1000 pages after the latest replacement is
                    // flagged.
                    if (pagesPrintedBetweenTonerBands.Count > 0)
                    {
                        switch (tonerReplicationForLevel.Count())
                        {
                            case 0:
                                minUsageBetweenTonerBands = MINIMUM_PAGE_COUNT_PER_TONER_REPLACEMENT;
                                break;
                            case 1:
                                minUsageBetweenTonerBands = MINIMUM_PAGE_COUNT_PER_TONER_REPLACEMENT;
                                break;
                            case 2:
                                minUsageBetweenTonerBands = Math.Max(MINIMUM_PAGE_COUNT_PER_TONER_REPLACEMENT, Convert.ToUInt32(Math.Round(pagesPrintedBetweenTonerBands.Min() * 0.68, 0)));
                                break;
                            case 3:
                                minUsageBetweenTonerBands = Math.Max(MINIMUM_PAGE_COUNT_PER_TONER_REPLACEMENT, Convert.ToUInt32(Math.Round(pagesPrintedBetweenTonerBands.Min() * 0.82, 0)));
                                break;
                            case 4:
                                minUsageBetweenTonerBands = Math.Max(MINIMUM_PAGE_COUNT_PER_TONER_REPLACEMENT, Convert.ToUInt32(Math.Round(pagesPrintedBetweenTonerBands.Min() * 0.95, 0)));
                                break;
                            default:
                                minUsageBetweenTonerBands = Math.Max(MINIMUM_PAGE_COUNT_PER_TONER_REPLACEMENT, pagesPrintedBetweenTonerBands.Min());
                                break;
                        }
                    }

                    if (tonerReplicationForLevel.Count() > 1)
                    {
                        if (_counterHistory.ContainsKey(tonerEntry.Key))
                        {
                            uint currentCounter = _counterHistory[tonerEntry.Key].Item2;
                            uint? previousCounter = tonerReplicationForLevel.Last().Item6;

                            if (previousCounter != null)
                            {
                                uint pagesPrintedBetweenCurrentAndPreviousTonerReplacement = (uint)(currentCounter - previousCounter);

                                if (pagesPrintedBetweenCurrentAndPreviousTonerReplacement < minUsageBetweenTonerBands)
                                {
                                    tonerEntriesToRemove.Add(new Tuple<DateTime, string>(tonerEntry.Key, string.Format("This data point was skipped because level is toner low but page count from last replacement ({0}) is less than minimum page count ({1}) from previous cycles.", pagesPrintedBetweenCurrentAndPreviousTonerReplacement, minUsageBetweenTonerBands)));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cleans _tonerHistory and fills AdjustedTonerHistory in a fixed order: trim to 24 months,
        /// drop zero levels and zero counters, record summary figures, back-fill short histories,
        /// interpolate falling gaps, fill every day for statistics, flag spikes and dips outside
        /// mean ± 2 SD, flag falls with no counter change and too-early low readings, then reshape
        /// cycles and remove the flagged dates. Flagging reads a daily-filled copy, but the history
        /// is restored to its snapshot before removal, so only flagged dates leave it.
        /// </summary>
        protected void PreProcess()
        {
            // Taken before trimming and zero removal, so LastReading reflects the raw newest day.
            DateTime endDate = _tonerHistory.Last().Key;
            ushort endLevel = _tonerHistory[endDate].Item2;

            uint? endCounter = null;

            if (_counterHistory.ContainsKey(endDate))
            {
                endCounter = _counterHistory[endDate].Item2;
            }

            DateTime startDate = endDate.AddMonths(-MAXIMUM_TONER_HISTORY_FOR_ANALYSIS);                        // if more than configurable months worth of data remove configurable months of oldest data

            foreach (DateTime date in _tonerHistory.Where(w => w.Key < startDate).Select(o => o.Key).ToList())
            {
                SkippedTonerEntries.Add(new Tuple<DateTime, ushort, string>(_tonerHistory[date].Item1, _tonerHistory[date].Item2, String.Format("This data point was skipped because it is older than {0} months.", MAXIMUM_TONER_HISTORY_FOR_ANALYSIS)));
                _tonerHistory.Remove(date);
            }

            // Level 0 readings are removed; IsLastLevelZero remembers whether the newest reading
            // was one of them.
            ushort removedLevel = 0;
            var zeroTonerLevels = _tonerHistory.Where(w => w.Value.Item2 == removedLevel).Select(o => o.Key).ToList();     // remove zero levels

            foreach (DateTime date in zeroTonerLevels)
            {
                SkippedTonerEntries.Add(new Tuple<DateTime, ushort, string>(_tonerHistory[date].Item1, _tonerHistory[date].Item2, String.Format("This data point was removed because toner level is {0}.", removedLevel)));
                _tonerHistory.Remove(date);
            }

            IsLastLevelZero = zeroTonerLevels.Exists(w => w == endDate);

            uint counterLevel = 0;
            var zeroCounterReadings = _counterHistory.Where(w => w.Value.Item2 == counterLevel).Select(o => o.Key).ToList();     // remove zero counter

            foreach (DateTime date in zeroCounterReadings)
            {
                SkippedCounterEntries.Add(new Tuple<DateTime, uint, string>(_counterHistory[date].Item1, _counterHistory[date].Item2, String.Format("This data point was removed because counter value is {0}.", counterLevel)));
                _counterHistory.Remove(date);
            }

            // InitialReading uses the first reading left after trimming and zero removal.
            DateTime startDateBeforeCleanup = _tonerHistory.First().Key;
            ushort startLevelBeforeCleanup = _tonerHistory[startDateBeforeCleanup].Item2;

            uint? startCounterBeforeCleanup = null;

            if (_counterHistory.ContainsKey(startDateBeforeCleanup))
            {
                startCounterBeforeCleanup = _counterHistory[startDateBeforeCleanup].Item2;
            }

            InitialReading = new Tuple<DateTime, ushort, uint?>(startDateBeforeCleanup, startLevelBeforeCleanup, startCounterBeforeCleanup);
            LastReading = new Tuple<DateTime, ushort, uint?>(endDate, endLevel, endCounter);

            int historyCount = _tonerHistory.Count;
            TimeSpan timeSpan = endDate - startDateBeforeCleanup;
            // E.g. 20 readings from day 0 to day 29 give 20 / 30 ≈ 0.67.
            DataPointDensity = historyCount / (timeSpan.Days + 1.0);

            MissingDataPoints = new Dictionary<uint, uint>();

            DateTime startDate2 = _tonerHistory.First().Key;
            endDate = _tonerHistory.Last().Key;

            bool interruptionStarted = false;
            uint interruptionCount = 0;

            // Counts each run of consecutive missing days and tallies the runs by length; a run is
            // recorded when the next reading ends it.
            for (DateTime date = startDate2; date <= endDate; date = date.AddDays(1))
            {
                if (!_tonerHistory.ContainsKey(date))
                {
                    if (!interruptionStarted)
                    {
                        interruptionStarted = true;
                    }

                    interruptionCount++;
                }
                else
                {
                    if (interruptionStarted)
                    {
                        if (!MissingDataPoints.ContainsKey(interruptionCount))
                        {
                            MissingDataPoints[interruptionCount] = 1;
                        }
                        else
                        {
                            MissingDataPoints[interruptionCount]++;
                        }

                        interruptionStarted = false;
                        interruptionCount = 0;
                    }
                }
            }

            // Back-fill runs before any statistic, so a short history is judged on its filled
            // month; the newest date does not change.
            GenerateTonerHistoryForEarlyPrediction();
            DateTime end = endDate;

            SortedList<DateTime, double?> dailyLevelChanges = GetActualLevelChanges(end);

            // Besides the statistics, this removes decreasing counters from _counterHistory.
            bool counterReadingAvailable = GetCounterChangeStats(out Tuple<double, double> counterChangeDailyStats);

            IEnumerable<double> validPreAdjustedDailyLevelChanges = dailyLevelChanges.Where(s => s.Value <= 0).Select(s => Convert.ToDouble(s.Value));

            // The note is set when no one-day pair shows a drop or flat day; the interpolation
            // below runs either way.
            if (validPreAdjustedDailyLevelChanges.Count() == 0)
            {
                Message = "No significant daily level change. Using interpolation to generate more daily level changes.";
            }

            SortedDictionary<DateTime, Tuple<DateTime, double>> simulatedTonerHistory = new SortedDictionary<DateTime, Tuple<DateTime, double>>();

            DateTime simulatedTonerHistoryStartDate = _tonerHistory.First().Key;
            DateTime tonerHistoryStartDate = _tonerHistory.First().Key;
            double tonerHistoryStartLevel = _tonerHistory.First().Value.Item2;

            // Fills the days inside each falling gap with a straight line, e.g. 50 on day 1 and 44
            // on day 4 give 48 on day 2 and 46 on day 3; rising or flat gaps stay unfilled. Only
            // missing dates are written back, so real readings are never overwritten.
            foreach (var tonerEntry in _tonerHistory)
            {
                if (tonerEntry.Key > simulatedTonerHistoryStartDate)
                {
                    double levelChange = tonerEntry.Value.Item2 - tonerHistoryStartLevel;
                    double timeSpanInDays = (tonerEntry.Key - tonerHistoryStartDate).Days;
                    // Average change per day since the previous reading; only negative averages
                    // are interpolated.
                    double levelChangeForThePeriod = levelChange / timeSpanInDays;

                    if (levelChangeForThePeriod < 0)
                    {
                        for (int i = 0; i < (tonerEntry.Key - tonerHistoryStartDate).Days; i++)
                        {
                            simulatedTonerHistory[tonerHistoryStartDate.AddDays(i + 1)] = new Tuple<DateTime, double>(tonerHistoryStartDate.AddDays(i + 1), (double)tonerHistoryStartLevel + ((i + 1) * levelChangeForThePeriod));
                        }
                    }
                    else
                    {
                        simulatedTonerHistory[tonerEntry.Key] = new Tuple<DateTime, double>(tonerEntry.Value.Item1, (double)tonerEntry.Value.Item2);
                    }
                }
                else
                {
                    simulatedTonerHistory[tonerEntry.Key] = new Tuple<DateTime, double>(tonerEntry.Value.Item1, (double)tonerEntry.Value.Item2);
                }

                tonerHistoryStartDate = tonerEntry.Key;
                tonerHistoryStartLevel = tonerEntry.Value.Item2;
            }

            foreach (KeyValuePair<DateTime, Tuple<DateTime, double>> tonerEntry in simulatedTonerHistory)
            {
                if (!_tonerHistory.ContainsKey(tonerEntry.Key))
                {
                    _tonerHistory[tonerEntry.Key] = new Tuple<DateTime, ushort>(tonerEntry.Value.Item1, (ushort)Math.Round(tonerEntry.Value.Item2, 0));
                }
            }

            dailyLevelChanges.Clear();
            dailyLevelChanges = GetActualLevelChanges(end);                      // do it again to consider changes that are still lower than zero

            IEnumerable<double> validDailyLevelChanges = dailyLevelChanges.Where(s => s.Value <= 0).Select(s => Convert.ToDouble(s.Value));
            // Snapshot taken after interpolation and before the daily fill below, so the filled-in
            // days that exist only for the statistics are dropped again when it is restored below.
            SortedDictionary<DateTime, Tuple<DateTime, ushort>> adjustedTonerHistory = new SortedDictionary<DateTime, Tuple<DateTime, ushort>>(_tonerHistory);
            (double mean, double standardDeviation) dailyLevelChangeStats = validDailyLevelChanges.MeanStandardDeviation();
            double median = validDailyLevelChanges.Median();
            double mean = dailyLevelChangeStats.mean;
            double standardDeviation = dailyLevelChangeStats.standardDeviation;

            // With no usable change the statistics become 0, so the daily fill below repeats the
            // previous level.
            if (validDailyLevelChanges.Count() == 0)
            {
                median = 0;
                mean = 0;
                standardDeviation = 0;
            }

            DailyTonerLevelChangeCount = validDailyLevelChanges.Count();
            DailyTonerLevelChangeMinimum = validDailyLevelChanges.Count() > 0 ? validDailyLevelChanges.Min() : double.NaN;
            DailyTonerLevelChangeMaximum = validDailyLevelChanges.Count() > 0 ? validDailyLevelChanges.Max() : double.NaN;
            DailyTonerLevelChangeMean = mean;
            DailyTonerLevelChangeSD = standardDeviation;
            DailyTonerLevelChangeMedian = median;

            tonerHistoryStartDate = _tonerHistory.First().Key;

            // Gives every day a value from the day before plus the median daily change, or the
            // mean when the median is 0; a negative result repeats the previous level. Dates go in
            // order, so the previous day always exists. Convert.ToUInt16 rounds half to even, so
            // 31 with a median of -0.5 gives 30.
            for (DateTime date = tonerHistoryStartDate; date <= endDate; date = date.AddDays(1))
            {
                if (!_tonerHistory.ContainsKey(date))
                {
                    double tonerLevel = (double)(_tonerHistory[date.AddDays(-1)].Item2) + (median == 0 ? mean : median);

                    if (tonerLevel < 0)
                    {
                        tonerLevel = _tonerHistory[date.AddDays(-1)].Item2;
                    }

                    ushort tonerLevel2 = Convert.ToUInt16(tonerLevel);

                    _tonerHistory[date] = new Tuple<DateTime, ushort>(date, tonerLevel2 < 0 ? (ushort)0 : tonerLevel2);
                }
            }

            dailyLevelChanges = GetActualLevelChanges(end);     // do it again to add daily level changes on the simulated dates
            IEnumerable<double> dailyLevelChanges2 = dailyLevelChanges.Where(s => s.Value <= 0).Select(s => Convert.ToDouble(s.Value));
            dailyLevelChangeStats = dailyLevelChanges2.MeanStandardDeviation();
            median = dailyLevelChanges2.Median();
            mean = dailyLevelChangeStats.mean;
            standardDeviation = dailyLevelChangeStats.standardDeviation;

            // The dip and spike band is mean ± 2 SD, rounded, e.g. mean -1 and SD 1.5 give -4 to
            // 2.
            double minimum = Math.Round(mean + -2 * standardDeviation, 0);
            double maximum = Math.Round(mean + 2 * standardDeviation, 0);

            List<Tuple<DateTime, string>> tonerEntriesToRemove = new List<Tuple<DateTime, string>>();

            DateTime? previousKey = null;
            DateTime? previousPreviousKey = null;

            int counter = 0;

            foreach (KeyValuePair<DateTime, Tuple<DateTime, ushort>> tonerEntry in _tonerHistory)
            {
                if (tonerEntry.Key > end)
                {
                    break;
                }

                if (counter > 0)
                {
                    if (dailyLevelChanges.ContainsKey(tonerEntry.Key))
                    {
                        if (dailyLevelChanges[tonerEntry.Key] != null)
                        {
                            // A reading is suspect only when it fell by more than 1 and lies
                            // outside the band.
                            if ((double)dailyLevelChanges[tonerEntry.Key] < -1 && ((double)dailyLevelChanges[tonerEntry.Key] < minimum || (double)dailyLevelChanges[tonerEntry.Key] > maximum) && (double)dailyLevelChanges[tonerEntry.Key] < 0)
                            {
                                double? counterChange = GetCounterChange(tonerEntry.Key);
                                bool isCounterChangeOutOfRange = false;

                                // A fall that coincides with an unusual counter change, outside
                                // the counter mean ± 2 SD, is taken as real printing and is not
                                // flagged.
                                if (counterReadingAvailable)
                                {
                                    if (counterChange != null)
                                    {
                                        if (!(counterChange >= counterChangeDailyStats.Item1 + -2 * counterChangeDailyStats.Item2 && counterChange <= counterChangeDailyStats.Item1 + 2 * counterChangeDailyStats.Item2))
                                        {
                                            isCounterChangeOutOfRange = true;
                                        }
                                    }
                                }

                                if (!isCounterChangeOutOfRange)
                                {
                                    // On the filled history the two previous keys are the two
                                    // previous days. If the previous day rose above the one before
                                    // it, that previous day is flagged as a spike; otherwise the
                                    // current day is flagged as a dip. E.g. 40, 45, 38 with band
                                    // -4 to 2 flags the 45.
                                    if (previousPreviousKey != null && previousKey != null && _tonerHistory[(DateTime)previousKey].Item2 > _tonerHistory[(DateTime)previousPreviousKey].Item2)      // spikes
                                    {
                                        tonerEntriesToRemove.Add(new Tuple<DateTime, string>((DateTime)previousKey, String.Format("This data point (spike) was skipped because change in level from the previous level is less than {0} or greater than {1}.", minimum, maximum)));
                                    }
                                    else      // dips
                                    {
                                        tonerEntriesToRemove.Add(new Tuple<DateTime, string>(tonerEntry.Key, String.Format("This data point (dip) was skipped because change in level from the previous level (={0}) is less than {1} or greater than {2} (counter change={3}; counter mean={4}; counter SD={5})", dailyLevelChanges[tonerEntry.Key], minimum, maximum, counterChange, counterChangeDailyStats.Item1, counterChangeDailyStats.Item2)));
                                    }
                                }
                            }
                        }
                    }
                }

                previousPreviousKey = previousKey;
                previousKey = tonerEntry.Key;
                counter++;
            }

            // Restores the history as it stood when adjustedTonerHistory was taken, so the detected
            // outliers are still present when the counter check and the toner low check run; they
            // leave only through toBeRemovedTonerEntries below.
            _tonerHistory = new SortedDictionary<DateTime, Tuple<DateTime, ushort>>(adjustedTonerHistory);

            // Flags readings that fall within a window where the counter stayed the same, skipping
            // dates already flagged; unlike RemoveTonerEntriesWithNoCounterChange, only falls are
            // flagged here.
            if (_counterHistory.Count > 0)
            {
                DateTime previousDate = _counterHistory.First().Key;
                uint previousCounter = _counterHistory.First().Value.Item2;

                counter = 0;

                foreach (KeyValuePair<DateTime, Tuple<DateTime, uint>> outputEntry in _counterHistory)
                {
                    if (counter > 0 && outputEntry.Value.Item2 - previousCounter == 0 && _tonerHistory.ContainsKey(previousDate))
                    {
                        ushort previousLevel = _tonerHistory[previousDate].Item2;

                        for (DateTime date = previousDate.AddDays(1); date <= outputEntry.Key; date = date.AddDays(1))
                        {
                            if (_tonerHistory.ContainsKey(date) && (_tonerHistory[date].Item2 - previousLevel) < 0 && !tonerEntriesToRemove.Exists(w => w.Item1 == date))
                            {
                                tonerEntriesToRemove.Add(new Tuple<DateTime, string>(date, String.Format("This data point was skipped because toner level changed between {0} and {1} from {2} to {3} without the counter (= {4}) changing in the same time period.", previousDate.ToString(), date.ToString(), previousLevel, _tonerHistory[date].Item2, previousCounter)));
                            }
                        }
                    }

                    previousDate = outputEntry.Key;
                    previousCounter = outputEntry.Value.Item2;
                    counter++;
                }
            }

            // Adds too-early toner-low readings to the same list.
            ValidateTonerLowLevelAgainstTonerReplacementCycles(tonerEntriesToRemove);

            // A date flagged by several rules counts once.
            SortedSet<DateTime> toBeRemovedTonerEntries = new SortedSet<DateTime>();

            foreach (Tuple<DateTime, string> toBeRemovedTonerEntry in tonerEntriesToRemove)
            {
                if (!toBeRemovedTonerEntries.Contains(toBeRemovedTonerEntry.Item1))
                {
                    toBeRemovedTonerEntries.Add(toBeRemovedTonerEntry.Item1);
                }
            }

            // E.g. 3 flagged dates among 60 readings give 0.05.
            NoiseRatio = (double)toBeRemovedTonerEntries.Count / _tonerHistory.Count;

            SortedList<DateTime, double?> tonerHistoryWithChanges = new SortedList<DateTime, double?>();

            // Builds a calendar grid from first to last reading with null for days without a
            // reading; flagged dates are then left out entirely.
            for (DateTime date = _tonerHistory.First().Key; date <= _tonerHistory.Last().Key; date = date.AddDays(1))
            {
                if (_tonerHistory.ContainsKey(date))
                {
                    tonerHistoryWithChanges.Add(date, _tonerHistory[date].Item2);
                }
                else
                {
                    tonerHistoryWithChanges.Add(date, null);
                }
            }

            foreach (DateTime toBeRemovedTonerEntry in toBeRemovedTonerEntries)
            {
                if (tonerHistoryWithChanges.ContainsKey(toBeRemovedTonerEntry))
                {
                    tonerHistoryWithChanges.Remove(toBeRemovedTonerEntry);
                }
            }

            // The reshaped cycles, concatenated in date order, become AdjustedTonerHistory.
            List<List<Tuple<DateTime, ushort>>> tonerList = EnhanceDShapedTonerCycles(tonerHistoryWithChanges);

            AdjustedTonerHistory.Clear();

            foreach (List<Tuple<DateTime, ushort>> tonerGroup in tonerList)
            {
                foreach (Tuple<DateTime, ushort> toner in tonerGroup)
                {
                    AdjustedTonerHistory.Add(toner.Item1, toner.Item2);
                }
            }

            // The reason text is recorded before the removal below, while the original timestamp
            // and level can still be looked up. A date flagged by several rules gets one skipped
            // entry per reason.
            foreach (Tuple<DateTime, string> tonerReading in tonerEntriesToRemove)      // add to skipped list
            {
                if (_tonerHistory.ContainsKey(tonerReading.Item1))
                {
                    SkippedTonerEntries.Add(new Tuple<DateTime, ushort, string>(_tonerHistory[tonerReading.Item1].Item1, _tonerHistory[tonerReading.Item1].Item2, tonerReading.Item2));
                }
            }

            // Only now do the flagged dates leave _tonerHistory.
            foreach (DateTime tonerReading in toBeRemovedTonerEntries)
            {
                _tonerHistory.Remove(tonerReading);
            }
        }

        /// <summary>
        /// Remaining days count from today's local date in whole days; the two confidence values
        /// pass through unchanged.
        /// </summary>
        protected Tuple<int, int, int> GetRemainingDaysPrediction(Tuple<DateTime, int, int> replacementDatePrediction)
        {
            int remainingDays = (replacementDatePrediction.Item1 - DateTime.Now.Date).Days;

            return new Tuple<int, int, int>(remainingDays, replacementDatePrediction.Item2, replacementDatePrediction.Item3);
        }

        /// <summary>
        /// Throws when the predicted date is before today or more than 730 days after it, e.g.
        /// yesterday gives -1 and throws.
        /// </summary>
        protected void CheckPrediction(Tuple<DateTime, int, int> replacementDatePrediction)
        {
            int daysToEmpty = GetRemainingDaysPrediction(replacementDatePrediction).Item1;

            if (daysToEmpty < MINIMUM_REMAINING_DAYS_PREDICTION)
            {
                throw new TonerPredictionOutOfRangeException(String.Format("The prediction is in the past ({0} days from today).", daysToEmpty));
            }
            else if (daysToEmpty > MAXIMUM_REMAINING_DAYS_PREDICTION)
            {
                throw new TonerPredictionOutOfRangeException(String.Format("The prediction is too far in the future ({0} days from today).", daysToEmpty));
            }
        }

        /// <summary>
        /// Starts from the last sampling factor and takes the first one, in enumeration order,
        /// whose month offset from the newest reading leaves no reading before it. Both values are
        /// then scaled by the newest level as a fraction, e.g. values (-4, 12) at level 50 give
        /// (-2, 6).
        /// </summary>
        protected Tuple<int, int> GetAdjustedConfidenceLevel()
        {
            DateTime mostRecentTonerTimestamp = _tonerHistory.Keys.Last();
            double levelPercentage = _tonerHistory.Values.Last().Item2 / 100.0;
            int confidenceLow = _samplingFactors.Last().Value.Item1;
            int confidenceHigh = _samplingFactors.Last().Value.Item2;

            foreach (var samplingFactor in _samplingFactors)
            {
                if (_tonerHistory.Keys.Where(w => w < mostRecentTonerTimestamp.AddMonths(samplingFactor.Key.Item1)).Count() == 0)
                {
                    confidenceLow = samplingFactor.Value.Item1;
                    confidenceHigh = samplingFactor.Value.Item2;
                    break;
                }
            }

            return new Tuple<int, int>(Convert.ToInt32(Math.Round(confidenceLow * levelPercentage)), Convert.ToInt32(Math.Round(confidenceHigh * levelPercentage)));
        }

        /// <summary>
        /// Produces the linear empty date plus confidence values. It first recomputes replacements
        /// and page estimates from AdjustedTonerHistory through GetSimulatedLevelChanges, which can
        /// throw, and records a per-day simulated series for diagnostics. The slope itself comes
        /// from the non-positive values of the simulatedLevelChanges argument: their mean plus
        /// linearPredictionSigma times their SD.
        /// </summary>
        protected Tuple<DateTime, int, int> GetLinearReplacementDatePrediction(IList<Tuple<DateTime, double>> simulatedLevelChanges, double linearPredictionSigma, out bool isCapped)
        {
            IList<Tuple<DateTime, double>> predictionLevelChanges = GetSimulatedLevelChanges(AdjustedTonerHistory.Keys.First(), AdjustedTonerHistory.Keys.Last());

            double levelValue = AdjustedTonerHistory.First().Value;

            SimulatedLevelChanges.Clear();
            SimulatedLevelChanges.Add(new Tuple<DateTime, ushort?, double?, double?>(AdjustedTonerHistory.Keys.First(), AdjustedTonerHistory.First().Value, levelValue, null));

            // The running simulated level resets to the actual reading on each reading day and
            // otherwise adds the spread change; values below 0 are shown as null.
            foreach (Tuple<DateTime, double> predictionLevelChange in predictionLevelChanges)
            {
                if (AdjustedTonerHistory.ContainsKey(predictionLevelChange.Item1))    // overwrite (recalculate) level changes for which there is toner reading
                {
                    SimulatedLevelChanges.Add(new Tuple<DateTime, ushort?, double?, double?>(predictionLevelChange.Item1, AdjustedTonerHistory[predictionLevelChange.Item1], AdjustedTonerHistory[predictionLevelChange.Item1], predictionLevelChange.Item2));
                    levelValue = AdjustedTonerHistory[predictionLevelChange.Item1];
                }
                else
                {
                    levelValue += predictionLevelChange.Item2;

                    SimulatedLevelChanges.Add(new Tuple<DateTime, ushort?, double?, double?>(predictionLevelChange.Item1, null, levelValue < 0 ? (double?)null : levelValue, predictionLevelChange.Item2));
                }
            }

            DateTime startDate = AdjustedTonerHistory.Keys.Last();
            (double mean, double standardDeviation) = simulatedLevelChanges.Where(w => w.Item2 <= 0).Select(o => o.Item2).MeanStandardDeviation();

            LinearMean = mean;
            LinearStandardDeviation = standardDeviation;
            LinearLevelChange = LinearMean + (linearPredictionSigma * LinearStandardDeviation);

            LinearTrainingData.Clear();
            // Training data keeps the argument's non-positive values, the same set the mean and SD
            // were computed from.
            LinearTrainingData.AddRange(simulatedLevelChanges.Where(w => w.Item2 <= 0));

            DateTime simulatedTonerHistoryStartDate = AdjustedTonerHistory.Keys.First();
            double simulatedTonerLevel = 0;
            int counter = 0;

            LinearPredictionLevelChanges.Clear();

            // Replays the history with the slope: the first day and any reading at least 60 above
            // the last actual reading reset the projection to that reading; other days add the
            // slope to the previous projection, floored at 0. Once a projection is 0 or null,
            // following days stay null until the next reset.
            for (DateTime date = simulatedTonerHistoryStartDate; date <= startDate; date = date.AddDays(1))   // loop through given toner history
            {
                if (AdjustedTonerHistory.ContainsKey(date) && (counter == 0 || (AdjustedTonerHistory[date] - simulatedTonerLevel) >= MINIMUM_TONER_REPLACEMENT_THRESHOLD))
                {
                    LinearPredictionLevelChanges.Add(new Tuple<DateTime, double?, double?>(date, AdjustedTonerHistory[date], AdjustedTonerHistory[date]));
                }
                else
                {
                    double? levelChange = null;

                    if (LinearPredictionLevelChanges[LinearPredictionLevelChanges.Count - 1].Item3 != null)
                    {
                        if (LinearPredictionLevelChanges[LinearPredictionLevelChanges.Count - 1].Item3 > 0)    // skip if is 0 since it means last reading was at empty (0% level)
                        {
                            levelChange = LinearPredictionLevelChanges[LinearPredictionLevelChanges.Count - 1].Item3 + (LinearMean + (linearPredictionSigma * LinearStandardDeviation));
                            levelChange = levelChange < 0 ? 0 : levelChange;
                        }
                    }

                    LinearPredictionLevelChanges.Add(new Tuple<DateTime, double?, double?>(date, AdjustedTonerHistory.ContainsKey(date) ? AdjustedTonerHistory[date] : null, levelChange));
                }

                if (AdjustedTonerHistory.ContainsKey(date))
                {
                    simulatedTonerLevel = AdjustedTonerHistory[date];
                }

                counter++;
            }

            DateTime endDate = startDate;
            // The newest non-null projection; the first day always has one.
            double lastLevelValue = LinearPredictionLevelChanges.Where(w => w.Item3 != null).Last().Item3.Value;

            isCapped = false;

            // A non-negative slope would never reach empty, so it is replaced by one that empties
            // the newest level in round(1 + 360 · log10((level + 5) / 10)) days, clamped to
            // 1..365. E.g. level 45 gives 253 days and a slope of about -0.178; level 100 gives
            // 369, capped at 365.
            if (LinearLevelChange >= 0)      // only cap if the level change is non-negative in which case the prediction is infinity
            {
                double predictionCap = Math.Round(1 + (360 * Math.Log10((_tonerHistory.Last().Value.Item2 + 5) / 10.0)), 0);

                if (predictionCap > PREDICTION_CAP)
                {
                    predictionCap = PREDICTION_CAP;
                }

                if (predictionCap < 1)
                {
                    predictionCap = 1;
                }

                LinearLevelChange = -((_tonerHistory.Last().Value.Item2 / (double)predictionCap));
                CappedLevelChange = LinearLevelChange;
                isCapped = true;
            }

            // Extends LinearPredictionLevelChanges day by day until the projection reaches 0 or
            // below; the date this walk ends on is not the one returned.
            while (lastLevelValue > 0)      // get linear prediction date of actual empty (0% toner level)
            {
                endDate = endDate.AddDays(1);
                lastLevelValue = lastLevelValue + LinearLevelChange;
                LinearPredictionLevelChanges.Add(new Tuple<DateTime, double?, double?>(endDate, AdjustedTonerHistory.ContainsKey(endDate) ? AdjustedTonerHistory[endDate] : null, lastLevelValue));
            }

            // The returned date comes from a second walk that starts at the newest remaining
            // reading's level on the last adjusted date. E.g. level 30, slope -2 and low 10: low
            // is reached after 10 days and empty after 15. A level already at or below low sets
            // the low date on the first step; a level of 0 returns the start date.
            DateTime endDate2 = startDate;
            double lastLevelValue2 = _tonerHistory.Last().Value.Item2;
            bool lowDateIsUpdated = false;

            while (lastLevelValue2 > 0)      // get linear prediction date of actual toner low using the nearest date to empty
            {
                endDate2 = endDate2.AddDays(1);
                lastLevelValue2 = lastLevelValue2 + LinearLevelChange;

                if (lastLevelValue2 <= TonerLowSetting && lowDateIsUpdated == false)
                {
                    lowDateIsUpdated = true;
                    LinearPredictionDateOfLow = endDate2;
                }

                LinearPredictedLevelsFromLastReading.Add(new Tuple<DateTime, double?>(endDate2, lastLevelValue2));
            }

            LinearPredictionDateOfEmpty = endDate2;

            Tuple<int, int> confidenceLevel = GetAdjustedConfidenceLevel();

            return new Tuple<DateTime, int, int>(endDate2, confidenceLevel.Item1, confidenceLevel.Item2);
        }

        /// <summary>
        /// Keeps one name and serial per calendar day, the latest timestamp winning; entries with
        /// both fields empty are ignored, and an equal timestamp keeps the first one.
        /// </summary>
        protected void AddTonerNameAndSerialNumberToHistory(FullMetrics tonerEntry)
        {
            DateTime tonerEntryDate = tonerEntry.Timestamp.Date;

            if (!string.IsNullOrEmpty(tonerEntry.TonerName) || !string.IsNullOrEmpty(tonerEntry.TonerSerialNumber))
            {
                if (!TonerNameAndSerialNumberHistory.ContainsKey(tonerEntryDate))
                {
                    TonerNameAndSerialNumberHistory.Add(tonerEntryDate, new Tuple<DateTime, string, string>(tonerEntry.Timestamp, tonerEntry.TonerName, tonerEntry.TonerSerialNumber));
                }
                else
                {
                    if (tonerEntry.Timestamp > TonerNameAndSerialNumberHistory[tonerEntryDate].Item1)   // if timestamp of latest entry is later than previous entries, then update information using the latest toner entry
                    {
                        TonerNameAndSerialNumberHistory[tonerEntryDate] = new Tuple<DateTime, string, string>(tonerEntry.Timestamp, tonerEntry.TonerName, tonerEntry.TonerSerialNumber);
                    }
                }
            }
        }

        /// <summary>
        /// The replacement history is copied into a new list that holds the same metric objects;
        /// noise ratio and density are copied only when an input summary is present.
        /// </summary>
        public virtual PredictionOutputLite PredictLite(string deviceId, string tonerColor, FullInput fullInput)
        {
            PredictionOutput output = Predict(deviceId, tonerColor, fullInput);

            PredictionOutputLite outputLite = new PredictionOutputLite();

            outputLite.Result = output.Result;
            outputLite.Message = output.Message;
            outputLite.DateOfEmpty = output.DateOfEmpty;
            outputLite.DateOfLow = output.DateOfLow;
            outputLite.PagesToEmpty = output.PagesToEmpty;
            outputLite.ConfidenceInterval = output.ConfidenceInterval;
            outputLite.LastTonerReplacementDate = output.LastTonerReplacementDate;

            if (output.TonerReplacementHistory != null)
            {
                outputLite.TonerReplacementHistory = new List<TonerReplacementMetrics>(output.TonerReplacementHistory);
            }

            if (output.InputSummary != null)
            {
                outputLite.NoiseRatio = output.InputSummary.NoiseRatio;
                outputLite.DataPointDensity = output.InputSummary.DataPointDensity;
            }

            return outputLite;
        }

        /// <summary>
        /// Joins each toner metric to the first device metric with exactly the same timestamp;
        /// without a match DeviceCounter keeps its default. deviceHistory is scanned once per toner
        /// metric.
        /// </summary>
        public FullInput BuildFullInput(string deviceModel, ushort? tonerLowSetting, List<TonerMetrics> tonerHistory, List<DeviceMetrics> deviceHistory)
        {
            FullInput fullInput = new FullInput();
            fullInput.DeviceModel = deviceModel;
            fullInput.TonerLowSetting = tonerLowSetting;
            fullInput.DeviceHistory = new List<FullMetrics>();

            foreach (TonerMetrics tonerMetric in tonerHistory)
            {
                FullMetrics fullMetric = new FullMetrics();
                fullMetric.Timestamp = tonerMetric.Timestamp;
                fullMetric.TonerName = tonerMetric.TonerName;
                fullMetric.TonerSerialNumber = tonerMetric.TonerSerialNumber;
                fullMetric.TonerLevel = tonerMetric.TonerLevel;
                fullMetric.TonerCapacity = tonerMetric.TonerCapacity;
                fullMetric.TonerCoverage = tonerMetric.TonerCoverage;

                DeviceMetrics deviceMetrics = deviceHistory.FirstOrDefault(s => s.Timestamp == tonerMetric.Timestamp);

                if (deviceMetrics != null)
                {
                    fullMetric.DeviceCounter = deviceMetrics.DeviceCounter;
                }

                fullInput.DeviceHistory.Add(fullMetric);
            }

            return fullInput;
        }

        /// <summary>
        /// Takes the whole days between consecutive replacements in list order, so n replacements
        /// give n - 1 values and an out-of-order list yields negative gaps. StatsHelper's tuple is
        /// read as minimum, maximum, mean, SD and median.
        /// </summary>
        public Statistics CalculateStatsOfDaysBetweenReplacements(List<TonerReplacementMetrics> tonerReplacementHistoryAll)
        {
            List<double> daysBetweenReplacements = new List<double>();

            for (int i = 0; i < tonerReplacementHistoryAll.Count; i++)
            {
                if (i > 0)
                {
                    daysBetweenReplacements.Add((tonerReplacementHistoryAll[i].MetricsAtReplacement.Timestamp - tonerReplacementHistoryAll[i - 1].MetricsAtReplacement.Timestamp).Days);
                }
            }

            Tuple<decimal, decimal, decimal, decimal, decimal> stats = StatsHelper.GetStatistics(daysBetweenReplacements);

            return new Statistics
            {
                Count = daysBetweenReplacements.Count,
                Minimum = stats.Item1,
                Maximum = stats.Item2,
                Mean = stats.Item3,
                SD = stats.Item4,
                Median = stats.Item5
            };
        }
    }
}
