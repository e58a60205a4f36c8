/*
 * Holds the shared steps that derived predictors use to turn raw toner readings (percent) and page
 * counter readings into a replacement date; derived classes supply Calculate and
 * GetReplacementDatePrediction. The RemoveInvalidOrDuplicate methods clean the raw input into
 * _tonerHistory and _counterHistory, one entry per calendar day. Later steps read those
 * dictionaries and some of them trim them, so the toner dictionary must be non-empty before
 * anything else runs. ValidateInputs sets the flag that GetSimulatedLevelChanges checks, so it has
 * to run first for that check to mean anything. PreProcess drops old, implausible or
 * counter-contradicted toner readings and builds AdjustedTonerHistory;
 * GetLinearReplacementDatePrediction then fits a daily usage rate, walks the last level down to
 * zero to get a date, and attaches confidence bounds that CheckPrediction can test against a range
 * of 0 to 730 days from today.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using VELRITIX.Analytics.TonerPrediction.Toner;

using MathNet.Numerics.Statistics;

namespace VELRITIX.Analytics.TonerPrediction.Abstract;

public abstract class TonerReplacementPredictionModel : IPredictTonerReplacement
{
    #region Protected Fields

    /// <summary>
    /// Static, so every model instance draws from the same generator; only GetRandomPrediction uses
    /// it.
    /// </summary>
    protected static Random _rand = new Random();

    /// <summary>
    /// Keyed by the calendar date with the time stripped, so there is at most one reading per day;
    /// the value keeps the full timestamp and the level. Being sorted, First and Last are the
    /// earliest and latest days, which most methods below rely on.
    /// </summary>
    protected readonly SortedDictionary<DateTime, Tuple<DateTime, ushort>> _tonerHistory = [];

    /// <summary>
    /// Same per-day layout as _tonerHistory but for the page counter; it may be empty, and the
    /// counter-based steps then do nothing or report that no counter data exists.
    /// </summary>
    protected readonly SortedDictionary<DateTime, Tuple<DateTime, uint>> _counterHistory = [];

    /// <summary>
    /// GetAdjustedConfidenceLevel reads each key's Item1 as a month offset added to the last toner
    /// date, and each value as a lower and upper confidence level. Enumeration order decides which
    /// entry matches first, and the last entry is the fallback, so Last() throws if the dictionary
    /// is empty.
    /// </summary>
    protected readonly Dictionary<Tuple<short, short>, Tuple<short, short>> _samplingFactors = [];

    protected const int    MINIMUM_TONER_HISTORY_FOR_ANALYSIS = 3;  // 3 months
    protected const int    MAXIMUM_TONER_HISTORY_FOR_ANALYSIS = 24; // 2 years
    /// <summary>
    /// PreProcess screens readings only up to one month before the latest reading, so the newest
    /// month is never flagged as an outlier.
    /// </summary>
    protected const int    LATEST_TONER_HISTORY_FOR_SAMPLING  = 1;  //  1 month

    /// <summary>
    /// A day-to-day rise above this many points is taken as a new cartridge: 8 rising to 95 (+87)
    /// counts, while 40 rising to 70 (+30) does not. GetSimulatedLevelChanges tests for a rise
    /// greater than 50, and the linear projection resets on a rise of 50 or more.
    /// </summary>
    protected const ushort MINIMUM_TONER_REPLACEMENT_THRESHOLD = 50;

    /// <summary>
    /// GetSimulatedLevelChanges needs at least this many detected replacements, unless the history
    /// spans three months or more.
    /// </summary>
    protected const ushort MINIMUM_TONER_REPLACEMENT_FOR_ANALYSIS = 3;

    protected const ushort MINIMUM_REMAINING_DAYS_PREDICTION = 0;
    /// <summary>
    /// CheckPrediction accepts a predicted date from today up to two years ahead.
    /// </summary>
    protected const ushort MAXIMUM_REMAINING_DAYS_PREDICTION = 365 * 2;

    #endregion

    #region Public Fields

    /// <summary>
    /// Used in LinearLevelChange = LinearMean + sigma * LinearStandardDeviation; with -1, a mean of
    /// -0.8 and a standard deviation of 0.3 give -1.1 points per day, a faster drain and so an
    /// earlier date.
    /// </summary>
    public const double LINEAR_PREDICTION_SIGMA = -1; // using 1 std dev as that keeps the cartridge in service for about 68.2% of the time [ see: 68–95–99.7 rule (https://en.wikipedia.org/wiki/68%E2%80%9395%E2%80%9399.7_rule) ]

    #endregion

    #region Public Collections

    /// <summary>
    /// Built by PreProcess: one value per day that has a reading, with each skipped reading
    /// replaced by an estimate, rounded to the nearest whole percent.
    /// </summary>
    public readonly SortedDictionary<DateTime, ushort> AdjustedTonerHistory = [];

    /// <summary>
    /// Gets the losing reading whenever two toner readings fall on the same calendar day.
    /// </summary>
    public readonly List<Tuple<DateTime, ushort>> DuplicateTonerEntries = [];

    public readonly List<Tuple<DateTime, uint>> DuplicateCounterEntries = [];

    public readonly List<Tuple<DateTime, ushort>> InvalidTonerEntries = [];

    public readonly List<Tuple<DateTime, uint>> InvalidCounterEntries = [];

    /// <summary>
    /// Each tuple holds the reading's original timestamp, its level and the reason it was dropped.
    /// </summary>
    public readonly List<Tuple<DateTime, ushort, string>> SkippedTonerEntries = [];

    /// <summary>
    /// One row per day: date, actual level (null on days without a reading), simulated level (null
    /// when it would go below zero), and the daily change used (null on the first row).
    /// </summary>
    public readonly List<Tuple<DateTime, ushort?, double?, double?>> SimulatedLevelChanges = [];

    /// <summary>
    /// The non-positive daily changes that produced LinearMean and LinearStandardDeviation.
    /// </summary>
    public readonly List<Tuple<DateTime, double>> LinearTrainingData = [];

    /// <summary>
    /// One row per day: date, actual level if any, and the projected level of the linear model.
    /// </summary>
    public readonly List<Tuple<DateTime, double?, double?>> LinearPredictionLevelChanges = [];

    #endregion

    #region Public Properties

    /// <summary>
    /// Reset and recounted on each GetSimulatedLevelChanges call.
    /// </summary>
    public ushort TonerReplacementCount { get; private set; }

    public double LinearMean { get; private set; }

    public double LinearStandardDeviation { get; private set; }

    /// <summary>
    /// Expected change in toner level per day; it must be negative for a prediction to be made.
    /// </summary>
    public double LinearLevelChange { get; private set; }


    public int LinearPredictionRemainingDays { get; protected set; }

    public DateTime LinearPredictionReplacementDate { get; protected set; }

    public int LinearPredictionLowerConfidenceLevel { get; protected set; }

    public int LinearPredictionUpperConfidenceLevel { get; protected set; }

    /// <summary>
    /// When true, GetSimulatedLevelChanges does not require MINIMUM_TONER_REPLACEMENT_FOR_ANALYSIS
    /// replacements; ValidateInputs sets it.
    /// </summary>
    protected bool BypassMinimumTonerReplacementCheck { get; set; } = false;

    #endregion

    #region Constructors

    protected TonerReplacementPredictionModel()
    {
    }

    #endregion

    #region Abstract Subroutines

    /// <summary>
    /// Takes the raw toner and counter readings and returns the predicted date with the lower and
    /// upper confidence values, in the same tuple shape as the helpers below.
    /// </summary>
    public abstract Tuple<DateTime, int, int> Calculate(IEnumerable<Tuple<DateTime, ushort>> tonerHistory, IEnumerable<Tuple<DateTime, uint>> counterHistory);

    protected abstract Tuple<DateTime, int, int> GetReplacementDatePrediction();

    #endregion

    #region Protected Subroutines

    /// <summary>
    /// Returns the last toner day plus 0 to 14 days, a lower bound of -5 to -1 and an upper bound
    /// of 0 to 15, because Random.Next excludes its upper argument. It needs a non-empty toner
    /// history.
    /// </summary>
    protected Tuple<DateTime, int, int> GetRandomPrediction()
    {
        DateTime startDate      = _tonerHistory.Keys.Last().AddDays(_rand.Next(0, 15));

        int      lowerBoundDays = _rand.Next(-5, 0);

        int      upperBoundDays = _rand.Next(0, 16);

        return new Tuple<DateTime, int, int>(startDate, lowerBoundDays, upperBoundDays);
    }

    /// <summary>
    /// Rebuilds _tonerHistory from scratch. It clears the dictionary before the null check, so null
    /// input leaves it empty and then throws NotEnoughTonerHistoryException.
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
            // A ushort can't be negative, so only levels above 100 fail this test and go to
            // InvalidTonerEntries.
            if (tonerEntry.Item2 >= 0 && tonerEntry.Item2 <= 100)
            {
                if (!_tonerHistory.Keys.Contains(tonerEntry.Item1.Date))
                {
                    _tonerHistory.Add(tonerEntry.Item1.Date, new Tuple<DateTime, ushort>(tonerEntry.Item1, tonerEntry.Item2));
                }
                else
                {
                    // On the same day, the later timestamp wins: readings of 40 at 09:00 and 38 at
                    // 17:00 keep 38, and 40 goes to DuplicateTonerEntries. If the timestamps are
                    // equal, the incoming reading is the one treated as the duplicate.
                    if (DateTime.Compare(tonerEntry.Item1, _tonerHistory[tonerEntry.Item1.Date].Item1) > 0)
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
    /// Counter readings are optional: null input simply leaves _counterHistory empty rather than
    /// throwing. Same-day duplicates are resolved the same way as for toner, with the latest
    /// timestamp kept.
    /// </summary>
    protected void RemoveInvalidOrDuplicateCounterEntries(IEnumerable<Tuple<DateTime, uint>> counterHistory)
    {
        _counterHistory.Clear();

        if (counterHistory != null)
        {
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
                        if (DateTime.Compare(counterEntry.Item1, _counterHistory[counterEntry.Item1.Date].Item1) > 0)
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
    }

    /// <summary>
    /// Throws if cleaning left no toner readings. Otherwise it sets
    /// BypassMinimumTonerReplacementCheck from the span between the first and last days.
    /// </summary>
    protected void ValidateInputs()
    {
        if (_tonerHistory.Count == 0)
        {
            throw new NotEnoughTonerHistoryException("There is no toner history to analyze.");
        }

        DateTime lastDate       = _tonerHistory.Keys.Last();
        DateTime firstDate      = _tonerHistory.Keys.First();

        // The day span is divided by the average month length; first and last days 91 days apart
        // give 2.99 months, so the bypass stays off, while 92 days gives 3.02 and turns it on.
        double   monthDateRange = (lastDate - firstDate).Days / 30.436875; // https://www.calculatorsoup.com/calculators/time/average-month-length-calculator.php

        BypassMinimumTonerReplacementCheck = monthDateRange >= MINIMUM_TONER_HISTORY_FOR_ANALYSIS;
    }

    /// <summary>
    /// Returns, for every toner day after the first up to endDate, the change from the previous
    /// reading, but only when that reading was exactly one day earlier; any gap gives null. With 60
    /// on day 1, 58 on day 2 and 55 on day 5, day 2 maps to -2 and day 5 to null.
    /// </summary>
    protected SortedList<DateTime, double?> GetActualLevelChanges(DateTime endDate)
    {
        SortedList<DateTime, double?> actualLevelChange = [];

        DateTime lastDate   = _tonerHistory.First().Key;

        double   lastToner  = _tonerHistory.First().Value.Item2;

        int      entryCount = 0;

        foreach ((DateTime date, Tuple<DateTime, ushort> item) in _tonerHistory)
        {
            if (date > endDate)
            {
                break;
            }

            if (entryCount > 0)
            {
                if ((date - lastDate).Days == 1)
                {
                    actualLevelChange.Add(date, item.Item2 - lastToner);
                }
                else
                {
                    actualLevelChange.Add(date, null);
                }
            }

            lastDate  = date;
            lastToner = item.Item2;

            entryCount++;
        }

        return actualLevelChange;
    }


    /// <summary>
    /// Spreads each change between consecutive readings evenly over the days in between, and counts
    /// rises above the replacement threshold along the way. With 60 followed by 54 four days later,
    /// each of the four following days gets -1.5. The first reading only seeds lastDate and
    /// lastToner, so the output starts the day after it.
    /// </summary>
    protected IList<Tuple<DateTime, double>> GetSimulatedLevelChanges(DateTime baseDate, DateTime endDate)
    {
        IList<Tuple<DateTime, double>> simulatedLevelChanges = [];

        DateTime lastDate   = baseDate;

        double   lastToner  = _tonerHistory.First().Value.Item2;

        int      entryCount = 0;

        TonerReplacementCount = 0;

        foreach ((DateTime date, Tuple<DateTime, ushort> item) in _tonerHistory)
        {
            if (date > endDate)
            {
                break;
            }

            if (entryCount > 0)
            {
                int    interval    = (date - lastDate).Days;

                // Subtracting a double makes this floating-point division, so fractional daily
                // changes are kept.
                double dailyLevelChange = (item.Item2 - lastToner) / (date - lastDate).Days;

                for (int i = 0; i < interval; i++)
                {
                    simulatedLevelChanges.Add(new Tuple<DateTime, double>(lastDate.AddDays(i + 1), dailyLevelChange));
                }

                if ((item.Item2 - lastToner) > MINIMUM_TONER_REPLACEMENT_THRESHOLD)
                {
                    TonerReplacementCount++;
                }
            }

            lastDate  = date;
            lastToner = item.Item2;

            entryCount++;
        }

        // https://www.calculatorsoup.com/calculators/time/average-month-length-calculator.php
        var monthDateRange = (_tonerHistory.Keys.Last() - _tonerHistory.Keys.First()).Days / 30.436875;

        // Throws unless the history spans at least three months (the bypass set by ValidateInputs)
        // or enough replacements were counted; the message reports both figures.
        if (BypassMinimumTonerReplacementCheck == false && TonerReplacementCount < MINIMUM_TONER_REPLACEMENT_FOR_ANALYSIS)
        {
            throw new NotEnoughTonerHistoryException($"There is not enough toner history for analysis. At least {MINIMUM_TONER_HISTORY_FOR_ANALYSIS} months of data is needed but only {Math.Round(monthDateRange, 2)} month(s) of data is supplied or at least {MINIMUM_TONER_REPLACEMENT_FOR_ANALYSIS} toner replacements are needed but only {TonerReplacementCount} toner replacement(s) were identified.");
        }

        return simulatedLevelChanges;
    }

    /// <summary>
    /// Returns false with a pair of NaNs when there is no counter data. Otherwise it returns true
    /// with the mean and standard deviation of pages printed per day, spreading each gap evenly
    /// across its days. It deletes from _counterHistory every reading where the counter went down,
    /// so later counter steps see the reduced history.
    /// </summary>
    protected bool GetCounterChangeStats(out Tuple<double, double> counterChangeDailyStats)
    {
        counterChangeDailyStats = new Tuple<double, double>(double.NaN, double.NaN);

        if (_counterHistory.Count == 0)
        {
            return false;
        }

        DateTime firstDate   = _counterHistory.Keys.First();

        DateTime lastDate    = _counterHistory.Keys.Last();

        IList<Tuple<DateTime, double>> simulatedLevelChanges = new List<Tuple<DateTime, double>>();

        DateTime lastDate2   = firstDate;

        double   lastCounter = _counterHistory.First().Value.Item2;

        bool     hasInvalidCountersWithinTonerReplacementInterval = false;

        // Each pass stops at the first decrease, removes that reading and starts over, until a
        // full pass finds none. Counters 1000, 1100, 1050 and 1250 on days 1, 2, 3 and 5 lose day
        // 3, then give daily values 100, 50, 50 and 50, for a mean of 62.5.
        do
        {
            hasInvalidCountersWithinTonerReplacementInterval = false;

            simulatedLevelChanges.Clear();
            List<DateTime> entriesToBeRemoved = [];

            int entryCount = 0;

            foreach ((DateTime date, Tuple<DateTime, uint> item) in _counterHistory)
            {
                if (date > lastDate)
                {
                    break;
                }

                if (entryCount > 0)
                {
                    int    interval           = (date - lastDate2).Days;

                    // Subtracting the double lastCounter makes this signed, so a drop in the
                    // counter shows up as a negative value instead of wrapping around.
                    double dailyCounterChange = (item.Item2 - lastCounter) / (date - lastDate2).Days;

                    if (dailyCounterChange < 0)
                    {
                        hasInvalidCountersWithinTonerReplacementInterval = true;
                        entriesToBeRemoved.Add(date);

                        break;
                    }

                    for (int i = 0; i < interval; i++)
                    {
                        simulatedLevelChanges.Add(new Tuple<DateTime, double>(lastDate2.AddDays(i + 1), dailyCounterChange));
                    }
                }

                lastDate2   = date;

                lastCounter = item.Item2;

                entryCount++;
            }

            foreach (var entry in entriesToBeRemoved)
            {
                _counterHistory.Remove(entry);
            }

        } while (hasInvalidCountersWithinTonerReplacementInterval);


        // Item1 is the mean and Item2 the standard deviation of the per-day counter increments.
        var r = simulatedLevelChanges.Select(p => p.Item2).MeanStandardDeviation();

        counterChangeDailyStats = new Tuple<double, double>(r.Item1, r.Item2);

        return true;
    }

    /// <summary>
    /// Returns pages printed since the previous calendar day, or null unless both that day and the
    /// one before have counter readings; currentDate must be a date without a time part to match
    /// the keys.
    /// </summary>
    protected double? GetCounterChange(DateTime currentDate)
    {
        DateTime previousDate = currentDate.AddDays(-1);


        if (_counterHistory.ContainsKey(currentDate) && _counterHistory.ContainsKey(previousDate))
        {
            double currentCounter = _counterHistory[currentDate].Item2;
            double previousCounter = _counterHistory[previousDate].Item2;

            return currentCounter - previousCounter;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// For each pair of consecutive counter readings with the same value, any toner reading after
    /// the first of the pair, up to and including the second, that differs from the toner level on
    /// the first day is removed and logged. With the counter at 5000 on days 10 and 12 and toner at
    /// 40 on day 10 and 35 on day 12, day 12 is dropped. Nothing happens when the first day has no
    /// toner reading.
    /// </summary>
    protected void RemoveTonerEntriesWithNoCounterChange()
    {
        if (_counterHistory.Count == 0)
        {
            return;
        }

        DateTime lastDate                = _counterHistory.Keys.First();

        uint lastCounter             = _counterHistory.Values.First().Item2;

        List<Tuple<DateTime, DateTime, ushort, ushort, uint>> tonerEntriesToBeRemoved = [];

        uint entryCount                  = 0;

        foreach ((DateTime date, Tuple<DateTime, uint> item) in _counterHistory)
        {
            if (entryCount > 0)
            {
                // Both values are uint, so the subtraction can wrap around, but only equality is
                // tested, so the result is still correct.
                if ((item.Item2 - lastCounter) == 0)
                {
                    if (_tonerHistory.ContainsKey(lastDate))
                    {
                        ushort lastToner2 = _tonerHistory[lastDate].Item2;

                        for (DateTime iterDate = lastDate.AddDays(1); iterDate <= date; iterDate = iterDate.AddDays(1))
                        {
                            if (_tonerHistory.ContainsKey(iterDate) && ((_tonerHistory[iterDate].Item2 - lastToner2) != 0))
                            {
                                tonerEntriesToBeRemoved.Add(new Tuple<DateTime, DateTime, ushort, ushort, uint>(iterDate, lastDate, _tonerHistory[iterDate].Item2, lastToner2, lastCounter));

                            }
                        }
                    }
                }
            }

            lastDate = date;

            lastCounter = item.Item2;

            entryCount++;
        }

        // Removal waits until after the scan so that every comparison in the loop uses the
        // original toner levels.
        foreach (var tonerEntryToBeRemoved in tonerEntriesToBeRemoved)
        {
            SkippedTonerEntries.Add(new Tuple<DateTime, ushort, string>(_tonerHistory[tonerEntryToBeRemoved.Item1].Item1, _tonerHistory[tonerEntryToBeRemoved.Item1].Item2, $"This data point was skipped because toner level changed between {tonerEntryToBeRemoved.Item2} and {tonerEntryToBeRemoved.Item1} from {tonerEntryToBeRemoved.Item4} to {tonerEntryToBeRemoved.Item3} without the counter (= {tonerEntryToBeRemoved.Item5}) changing in the same time period."));


            _tonerHistory.Remove(tonerEntryToBeRemoved.Item1);
        }


    }

    /// <summary>
    /// Trims the toner history to the last 24 months, flags readings to skip, writes
    /// AdjustedTonerHistory with estimates in their place, and finally removes the flagged readings
    /// from _tonerHistory. A reading is flagged either for an unusually large drop that the counter
    /// doesn't explain, or for a level change while the counter stood still.
    /// </summary>
    protected void PreProcess()
    {
        DateTime lastDate = _tonerHistory.Keys.Last();

        //-------------------------------------------------------------------------------
        // Step 0: Remove entries that are older than the maximum history period allowed.
        //-------------------------------------------------------------------------------

        var firstDateForAnalysis = lastDate.AddMonths(-MAXIMUM_TONER_HISTORY_FOR_ANALYSIS);

        foreach (DateTime date in _tonerHistory.Where(p => p.Key < firstDateForAnalysis).Select(p => p.Key).ToList())
        {
            SkippedTonerEntries.Add(new Tuple<DateTime, ushort, string>(_tonerHistory[date].Item1, _tonerHistory[date].Item2, $"This data point was skipped because it is older than {MAXIMUM_TONER_HISTORY_FOR_ANALYSIS} months."));

            _tonerHistory.Remove(date);
        }

        //-------------------------------------------------------------------------------
        // Step 1: Generate adjusted toner history by identifying standard deviations
        //         outside normal dynamic range (DR) in actual level changes.
        //-------------------------------------------------------------------------------

        DateTime trainingEndDate                  = lastDate.AddMonths(-LATEST_TONER_HISTORY_FOR_SAMPLING);

        // Also returns one entry per later toner day up to trainingEndDate, which is why the
        // indexer lookup in the screening loop below can't miss.
        SortedList<DateTime, double?> actualLevelChange = GetActualLevelChanges(trainingEndDate);

        // Besides returning the stats, this call removes counter readings where the counter went
        // down.
        bool counterExists = GetCounterChangeStats(out var tup);

        // A null value makes the comparison false, so gaps are left out, as are rises, and only
        // day-to-day drops or flat days feed the mean, standard deviation and median.
        var (actualLevelChangeMean, actualLevelChangeStdDev) = actualLevelChange.Where(kvp => kvp.Value <= 0).Select(kvp => Convert.ToDouble(kvp.Value)).MeanStandardDeviation();

        double actualLevelChangeMedian = actualLevelChange.Where(kvp => kvp.Value <= 0).Select(kvp => Convert.ToDouble(kvp.Value)).Median();

        List<Tuple<DateTime, ushort>> adjustedTonerReplacements = [];

        // The outlier band is the mean plus or minus two standard deviations: a mean of -1 with a
        // standard deviation of 0.5 gives -2 to 0, so a one-day drop of -4 falls outside it.
        double actualUpperLevelChangeThreshold         = actualLevelChangeMean + 2 * actualLevelChangeStdDev;

        double actualLowerLevelChangeThreshold         = actualLevelChangeMean + -2 * actualLevelChangeStdDev;

        List<Tuple<DateTime, string>> skippedTonerDateTimes = [];

        var tonerEntryCount = 0;

        foreach ((DateTime date, Tuple<DateTime, ushort> item) in _tonerHistory)
        {
            if (date > trainingEndDate)
            {
                break;
            }

            if (tonerEntryCount == 0)
            {
                tonerEntryCount++;

                continue;
            }

            double? levelChangeActual = actualLevelChange[date];

            if (levelChangeActual != null)
            {
                if      (levelChangeActual < actualLowerLevelChangeThreshold ||
                    levelChangeActual > actualUpperLevelChangeThreshold)
                {
                    // Only drops are screened; rises above the band, such as a replaced cartridge,
                    // are never flagged.
                    if (levelChangeActual < 0)
                    {
                        double? counterDelta = GetCounterChange(date);


                        // A drop is kept when that day's page count exceeds the mean plus one
                        // standard deviation. With 200 ± 50 pages a day, 260 pages keeps the drop
                        // while 240 flags it; with no counter data for the day, it is always
                        // flagged.
                        if (counterExists && counterDelta != null && !((counterDelta - tup.Item2) <= tup.Item1))
                        {
                            continue;
                        }
                       skippedTonerDateTimes.Add(new Tuple<DateTime, string>(date, $"This data point was skipped because change in level from the previous level is less than {actualLowerLevelChangeThreshold} or greater than {actualUpperLevelChangeThreshold}."));
                    }
                }
            }

            tonerEntryCount++;
        }


        // Repeats the check from RemoveTonerEntriesWithNoCounterChange over the whole history, but
        // only collects the dates and reasons, so that the removed readings can be estimated
        // below.
        if (_counterHistory.Count > 0)
        {
            DateTime lastDate2   = _counterHistory.Keys.First();

            uint lastCounter = _counterHistory.Values.First().Item2;

            tonerEntryCount = 0;

            foreach ((DateTime date, Tuple<DateTime, uint> item) in _counterHistory)
            {
                if (tonerEntryCount > 0)
                {
                    if ((item.Item2 - lastCounter) == 0)
                    {
                        if (_tonerHistory.ContainsKey(lastDate2))
                        {
                            ushort lastToner2 = _tonerHistory[lastDate2].Item2;

                            for (DateTime iterDate = lastDate2.AddDays(1); iterDate <= date; iterDate = iterDate.AddDays(1))
                            {
                                if (_tonerHistory.ContainsKey(iterDate) && ((_tonerHistory[iterDate].Item2 - lastToner2) != 0))
                                {
                                    skippedTonerDateTimes.Add(new Tuple<DateTime, string>(iterDate, $"This data point was skipped because toner level changed between {lastDate2} and {iterDate} from {lastToner2} to {_tonerHistory[iterDate].Item2} without the counter (= {lastCounter}) changing in the same time period."));
                                }
                            }
                        }
                    }
                }

                lastDate2 = date;

                lastCounter             = item.Item2;

                tonerEntryCount++;
            }
        }

        // A date flagged by both checks appears once here. The later removal loop skips dates it
        // has already removed, so only the first reason is logged.
        SortedSet<DateTime> skippedTonerDateTimes2 = [];

        foreach (Tuple<DateTime, string> skippedTonerDateTime in skippedTonerDateTimes)
        {
            if (!skippedTonerDateTimes2.Contains(skippedTonerDateTime.Item1))
            {
                skippedTonerDateTimes2.Add(skippedTonerDateTime.Item1);
            }
        }

        // A grid with one slot per calendar day from the first to the last toner day, and null on
        // days without a reading.
        SortedList<DateTime, double?> adjustedTonerHistoryWithIntervals = [];

        DateTime iterationDate = _tonerHistory.First().Key;

        while (iterationDate <= _tonerHistory.Last().Key)
        {
            if (_tonerHistory.ContainsKey(iterationDate))
            {
                adjustedTonerHistoryWithIntervals.Add(iterationDate, _tonerHistory[iterationDate].Item2);
            }
            else
            {
                adjustedTonerHistoryWithIntervals.Add(iterationDate, null);
            }

            iterationDate = iterationDate.AddDays(1);
        }


        // The dates are processed in ascending order, so a flagged day that follows another
        // flagged day builds on the estimate already written for it.
        foreach (DateTime skippedTonerDateTime in skippedTonerDateTimes2)
        {

            // Skip back to the previous data point that has a value
            DateTime skippedTonerDateTime2 = skippedTonerDateTime;

            // Every flagged date has an earlier day with a value, a previous-day reading or the
            // first day of a counter pair, so this walk stays inside the grid.
            do
            {
                skippedTonerDateTime2 = skippedTonerDateTime2.AddDays(-1);
            }
            while (!adjustedTonerHistoryWithIntervals[skippedTonerDateTime2].HasValue);


            // The flagged day becomes the previous value plus the typical daily drop. The
            // following run of drops is then re-based on it: 50, 49, 40 (flagged), 39, 38 with a
            // median of -1 become 50, 49, 48, 47, 46. The run stops at a rise, a gap, or the end
            // of the screened period.
            adjustedTonerHistoryWithIntervals[skippedTonerDateTime] = adjustedTonerHistoryWithIntervals[skippedTonerDateTime2] + actualLevelChangeMedian;

            var nextDatePointSkippedTonerDateTime = skippedTonerDateTime.AddDays(1);

            while (actualLevelChange.ContainsKey(nextDatePointSkippedTonerDateTime) && actualLevelChange[nextDatePointSkippedTonerDateTime] <= 0)
            {
                adjustedTonerHistoryWithIntervals[nextDatePointSkippedTonerDateTime] = adjustedTonerHistoryWithIntervals[nextDatePointSkippedTonerDateTime.AddDays(-1)] + actualLevelChange[nextDatePointSkippedTonerDateTime];

                nextDatePointSkippedTonerDateTime = nextDatePointSkippedTonerDateTime.AddDays(1);
            }
        }

        AdjustedTonerHistory.Clear();

        foreach (KeyValuePair<DateTime, double?> adjustedTonerHistoryWithInterval in adjustedTonerHistoryWithIntervals)
        {
            if (adjustedTonerHistoryWithInterval.Value != null)
            {
                // Convert.ToUInt16 rounds the estimates to the nearest whole number.
                AdjustedTonerHistory.Add(adjustedTonerHistoryWithInterval.Key, Convert.ToUInt16(adjustedTonerHistoryWithInterval.Value));
            }
        }

        foreach (Tuple<DateTime, string> skippedTonerDateTimeInfo in skippedTonerDateTimes)
        {
            if (!_tonerHistory.ContainsKey(skippedTonerDateTimeInfo.Item1))
            {
                continue;
            }

            SkippedTonerEntries.Add(new Tuple<DateTime, ushort, string>(_tonerHistory[skippedTonerDateTimeInfo.Item1].Item1, _tonerHistory[skippedTonerDateTimeInfo.Item1].Item2, skippedTonerDateTimeInfo.Item2));

            _tonerHistory.Remove(skippedTonerDateTimeInfo.Item1);
        }

    }

    /// <summary>
    /// Converts the predicted date into whole days from today's local date; a date ten days ahead
    /// gives 10. The confidence values pass through unchanged.
    /// </summary>
    protected Tuple<int, int, int> GetRemainingDaysPrediction(Tuple<DateTime, int, int> replacementDatePrediction)
    {
        return new Tuple<int, int, int>((replacementDatePrediction.Item1 - DateTime.Now.Date).Days, replacementDatePrediction.Item2, replacementDatePrediction.Item3);
    }

    /// <summary>
    /// Throws TonerPredictionOutOfRangeException when the predicted date is before today or more
    /// than 730 days ahead; today itself is accepted.
    /// </summary>
    protected void CheckPrediction(Tuple<DateTime, int, int> replacementDatePrediction)
    {
        int remainingDays = GetRemainingDaysPrediction(replacementDatePrediction).Item1;

        if (remainingDays < MINIMUM_REMAINING_DAYS_PREDICTION)
        {
            throw new TonerPredictionOutOfRangeException($"The prediction is in the past ({remainingDays} days from today).");
        }
        else if (remainingDays > MAXIMUM_REMAINING_DAYS_PREDICTION)
        {
            throw new TonerPredictionOutOfRangeException($"The prediction is too far in the future ({remainingDays} days from today).");
        }
    }

    /// <summary>
    /// Picks the first sampling factor for which no toner reading is older than the last toner date
    /// shifted by the factor's month offset, falling back to the last factor. It then scales both
    /// levels by the latest toner level as a fraction: bounds of -6 and 14 with toner at 50% become
    /// -3 and 7.
    /// </summary>
    protected Tuple<int, int> GetAdjustedConfidenceLevel()
    {
        DateTime   lastActualDate     = _tonerHistory.Keys.Last();

        double     tonerLevelAsFactor = _tonerHistory.Values.Last().Item2 / 100.0;

        int lowerConfidenceLevel = _samplingFactors.Last().Value.Item1;
        int upperConfidenceLevel = _samplingFactors.Last().Value.Item2;

        foreach (KeyValuePair<Tuple<short, short>, Tuple<short, short>> samplingFactor in _samplingFactors)
        {
            if (_tonerHistory.Keys.Where(p => p < lastActualDate.AddMonths(samplingFactor.Key.Item1)).Count() == 0)
            {
                lowerConfidenceLevel = samplingFactor.Value.Item1;
                upperConfidenceLevel = samplingFactor.Value.Item2;

                break;
            }
        }

        int lowerConfidenceLevelFactored = Convert.ToInt32(Math.Round(lowerConfidenceLevel * tonerLevelAsFactor));
        int upperConfidenceLevelFactored = Convert.ToInt32(Math.Round(upperConfidenceLevel * tonerLevelAsFactor));

        return new Tuple<int, int>(lowerConfidenceLevelFactored, upperConfidenceLevelFactored);
    }


    /// <summary>
    /// The parameter supplies the statistics, while the chart series is rebuilt from the whole
    /// current toner history; that GetSimulatedLevelChanges call also resets TonerReplacementCount
    /// and can throw if too few replacements remain.
    /// </summary>
    protected Tuple<DateTime, int, int> GetLinearReplacementDatePrediction(IList<Tuple<DateTime, double>> simulatedLevelChanges)
    {
        IList<Tuple<DateTime, double>> a = GetSimulatedLevelChanges(_tonerHistory.Keys.First(), _tonerHistory.Keys.Last());

        DateTime lastDate                         = _tonerHistory.Keys.Last();


        //-------- Linear Prediction ------------
        double linearLevel = _tonerHistory.First().Value.Item2;

        SimulatedLevelChanges.Clear();

        SimulatedLevelChanges.Add(new Tuple<DateTime, ushort?, double?, double?>(_tonerHistory.Keys.First(), _tonerHistory.First().Value.Item2, linearLevel, null));

        // Days with a reading show the actual level and re-anchor the line; days between readings
        // add the evenly spread change. So 60 followed by 54 four days later reads 58.5, 57, 55.5
        // and then 54.
        foreach (Tuple<DateTime, double> simulatedLevelChange in a)
        {
            if (_tonerHistory.ContainsKey(simulatedLevelChange.Item1))
            {
                SimulatedLevelChanges.Add(new Tuple<DateTime, ushort?, double?, double?>(simulatedLevelChange.Item1, _tonerHistory[simulatedLevelChange.Item1].Item2, _tonerHistory[simulatedLevelChange.Item1].Item2, simulatedLevelChange.Item2));

                linearLevel = _tonerHistory[simulatedLevelChange.Item1].Item2;
            }
            else
            {
                linearLevel += simulatedLevelChange.Item2;

                SimulatedLevelChanges.Add(new Tuple<DateTime, ushort?, double?, double?>(simulatedLevelChange.Item1, null, linearLevel < 0 ? null : linearLevel, simulatedLevelChange.Item2));
            }
        }

        //-------- Linear Replacement Date Prediction ------------

        var a2 = simulatedLevelChanges.Where(p => p.Item2 <= 0).Select(p => Convert.ToDouble(p.Item2)).MeanStandardDeviation();

        LinearMean = a2.Item1;

        LinearStandardDeviation = a2.Item2;

        LinearLevelChange = LinearMean + LINEAR_PREDICTION_SIGMA * LinearStandardDeviation;

        LinearTrainingData.Clear();
        LinearTrainingData.AddRange(simulatedLevelChanges.Where(p => p.Item2 <= 0));


        DateTime currentDate = _tonerHistory.First().Key;

        double currentToner   = 0;

        int iterationEntryCount = 0;

        LinearPredictionLevelChanges.Clear();

        while (currentDate <= lastDate)
        {
            if (_tonerHistory.ContainsKey(currentDate))
            {
                // The projection restarts from the actual level on the first day and after a rise
                // of at least the replacement threshold. On other days, even ones with a reading,
                // it keeps stepping from its previous projected value.
                if (iterationEntryCount == 0 || (_tonerHistory[currentDate].Item2 - currentToner) >= MINIMUM_TONER_REPLACEMENT_THRESHOLD)
                {
                    LinearPredictionLevelChanges.Add(new Tuple<DateTime, double?, double?>(currentDate, _tonerHistory[currentDate].Item2, _tonerHistory[currentDate].Item2));
                }
                else
                {
                    double? adjustedLinearPredictionLevel = LinearPredictionLevelChanges[LinearPredictionLevelChanges.Count - 1].Item3;

                    double? adjustedLinearPredictionLevelB = null;

                    // When a step takes the projection below zero it is written as 0 once; from
                    // then on the previous value is not above zero, so later days get null until
                    // the next restart.
                    if (adjustedLinearPredictionLevel != null && adjustedLinearPredictionLevel > 0)
                    {
                        adjustedLinearPredictionLevel += (LinearMean + LINEAR_PREDICTION_SIGMA * LinearStandardDeviation);

                        adjustedLinearPredictionLevelB = adjustedLinearPredictionLevel < 0 ? 0 : adjustedLinearPredictionLevel;
                    }

                    LinearPredictionLevelChanges.Add(new Tuple<DateTime, double?, double?>(currentDate, _tonerHistory.ContainsKey(currentDate) ? _tonerHistory[currentDate].Item2 : null, adjustedLinearPredictionLevelB));
                }
            }
            else
            {
                double? adjustedLinearPredictionLevel = LinearPredictionLevelChanges[LinearPredictionLevelChanges.Count - 1].Item3;

                double? adjustedLinearPredictionLevelB = null;

                if (adjustedLinearPredictionLevel != null && adjustedLinearPredictionLevel > 0)
                {
                    adjustedLinearPredictionLevel += (LinearMean + LINEAR_PREDICTION_SIGMA * LinearStandardDeviation);

                    adjustedLinearPredictionLevelB = adjustedLinearPredictionLevel < 0 ? 0 : adjustedLinearPredictionLevel;
                }

                LinearPredictionLevelChanges.Add(new Tuple<DateTime, double?, double?>(currentDate, _tonerHistory.ContainsKey(currentDate) ? _tonerHistory[currentDate].Item2 : null, adjustedLinearPredictionLevelB));
            }

            if (_tonerHistory.ContainsKey(currentDate))
            {
                currentToner = _tonerHistory[currentDate].Item2;
            }

            currentDate = currentDate.AddDays(1);

            iterationEntryCount++;
        }

        // Steps forward one day at a time from the last reading until the level reaches zero. A
        // last level of 30 at -1.1 per day is still 0.3 after 27 steps and -0.8 after 28, so the
        // date is 28 days after the last reading.
        DateTime linearPredictedReplacementDate = lastDate;

        double linearPredictedLevel = _tonerHistory.Last().Value.Item2;

        if (LinearLevelChange < 0)
        {
            // Linear prediction calculation

            while (linearPredictedLevel > 0)
            {
                linearPredictedReplacementDate = linearPredictedReplacementDate.AddDays(1);

                linearPredictedLevel           += LinearLevelChange;
            }
        }
        else
        {
           // A level change of zero or more would never reach empty, so no date can be produced.
           throw new TonerPredictionOutOfRangeException($"A prediction cannot be made because there was no usage pattern (daily level change = {LinearLevelChange}).");
        }

        var adjustedConfidenceLevel = GetAdjustedConfidenceLevel();

        var linearPrediction = new Tuple<DateTime, int, int>(linearPredictedReplacementDate, adjustedConfidenceLevel.Item1, adjustedConfidenceLevel.Item2);

        return linearPrediction;
    }

    #endregion


}
