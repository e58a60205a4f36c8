/*
 * Predicts toner replacement from toner-level and counter histories with a linear model built on a
 * base prediction class, and back-tests that model against past replacements. Calculate cleans
 * both histories, validates them, preprocesses them and asks for a linear prediction over
 * simulated level changes spanning the whole history. GetConfidenceLevels finds past replacements
 * as sharp rises in toner level. For each one, it refills the shared _tonerHistory with a
 * truncated copy, reruns the same pipeline and compares the predicted day count with the average
 * cycle length. Both entry points rewrite inherited history fields, so calls on one instance are
 * not independent.
 */
using VELRITIX.Analytics.TonerPrediction.Abstract;
using MathNet.Numerics.Statistics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Analytics.TonerPrediction.Toner
{
    public class TonerReplacementLinearPredictionModel : TonerReplacementPredictionModel
    {
        /// <summary>
        /// Passes the date one month before the last history entry as the limit argument.
        /// </summary>
        private int GetPrediction()
        {
            return GetPrediction(_tonerHistory.Keys.Last().AddMonths(-1));
        }
        /// <summary>
        /// Counts days from the last recorded toner reading to where the linear prediction meets
        /// it. It picks one of three cases by comparing the last predicted level with the last
        /// observed level.
        /// </summary>
        private int GetPrediction(DateTime xUntil)
        {
            int days = 0;
            // Scans backward for the latest prediction entry that carries a level; if none does, i
            // ends at -1 and the indexing below throws.
            int i = LinearPredictionLevelChanges.Count - 1;
            for (; i >= 0; i--)
            {
                if (LinearPredictionLevelChanges[i].Item3.HasValue)
                    break;
            }
            DateTime date = LinearPredictionLevelChanges[i].Item1;
            double level = LinearPredictionLevelChanges[i].Item3.Value;
            ushort lastLevel = _tonerHistory.Values.Last().Item2;
            DateTime lastDate = _tonerHistory.Keys.Last();
            // With equal levels, the answer is just the gap between that prediction date and the
            // last reading.
            if (lastLevel == level)
                days = (date - lastDate).Days;
            else if (level < lastLevel)
            {
                // The predicted level is below the last reading, so this walks back through
                // observed readings, newest first. For each reading it searches earlier prediction
                // entries for one still above that reading, and the first hit supplies the date.
                // preLastDate holds the same value as lastDate.
                DateTime preLastDate = _tonerHistory.Keys.Last();
                List<Tuple<DateTime, ushort>> vals = _tonerHistory.Values.ToList();
                int ii = vals.Count - 1;
                int iii = i - 1;
                do
                {
                    double lastVal = vals[ii].Item2;
                    for (iii = i - 1; iii >= 0; iii--)
                    {
                        if (LinearPredictionLevelChanges[iii].Item3.HasValue && LinearPredictionLevelChanges[iii].Item3 > lastVal)
                            break;
                    }
                    ii--;
                } while (ii >= 0 && iii < 0);
                // The loop ends when a match is found or the readings run out; in the latter case
                // iii is -1 and this index throws.
                days = (LinearPredictionLevelChanges[iii].Item1 - preLastDate).Days;
            }
            else
            {
                // The predicted level is above the last reading, so the line is extended one day
                // at a time until the level drops to the reading or below; this only ends if
                // LinearLevelChange is negative. With level 40, last reading 30 and
                // LinearLevelChange -2, the level steps 38, 36, 34, 32, 30, giving 5 days.
                DateTime LastDate = _tonerHistory.Keys.Last();
                double i_level = level;
                do
                {
                    LastDate = LastDate.AddDays(1);                        
                    i_level += LinearLevelChange;
                } while (i_level > lastLevel);
                    
                days = (LastDate - _tonerHistory.Keys.Last()).Days;
            }
            return days;
        }
        /// <summary>
        /// Each result row holds the predicted days (or an error message), the average cycle days
        /// and their ratio. details maps each date to the simulated levels, the adjusted history
        /// and each run's predicted level.
        /// </summary>
        public List<Tuple<string, string, string>> GetConfidenceLevels(IEnumerable<Tuple<DateTime, ushort>> tonerHistory, IEnumerable<Tuple<DateTime, uint>> counterHistory, out Dictionary<DateTime, double?[]> details)
        {
            //We remove duplicate toner values (for multiple date at the exact same time)
            RemoveInvalidOrDuplicateTonerEntries(tonerHistory);
            RemoveInvalidOrDuplicateCounterEntries(counterHistory);
            //We validate the inputs
            ValidateInputs();


            DateTime tmpDate = _tonerHistory.Keys.First();
            double tmpPercentage = _tonerHistory.Values.First().Item2;
            ushort maxDrop = 0;

            List<DateTime> tonerReplacementDates = new List<DateTime>();

            foreach (KeyValuePair<DateTime, Tuple<DateTime, ushort>> kv in _tonerHistory)
            {
                // A rise of more than 50 points over the previous reading counts as a replacement,
                // dated the day before that reading.
                if (kv.Value.Item2 - tmpPercentage > 50)
                {
                    tonerReplacementDates.Add(kv.Key.AddDays(-1));
                    maxDrop++;
                }
                tmpDate = kv.Key;
                tmpPercentage = kv.Value.Item2;
            }
            if (maxDrop < 3)
                throw new NotEnoughTonerReplacementException($"There is not enough toner replacement for analysis. At least 3 toner replacements are needed; only {maxDrop} toner replacement(s) were identified.");

            List<Tuple<DateTime, int>> tonerReplacements = new List<Tuple<DateTime, int>>();
            List<int> simulatedReplacementDays = new List<int>();
            // Cycle lengths are counted inclusively, the first one from the start of history. From
            // the third replacement on, each test point stores the rounded running average.
            // Replacements on days 30, 60 and 95 give lengths 31, 31 and 36, an average of 32.67,
            // stored as 33.
            for (int i = 0; i < tonerReplacementDates.Count; i++)
            {
                if (i == 0)
                    simulatedReplacementDays.Add((tonerReplacementDates[i] - _tonerHistory.Keys.First()).Days + 1);
                else
                    simulatedReplacementDays.Add((tonerReplacementDates[i] - tonerReplacementDates[i - 1]).Days + 1);

                if (i >= 2)
                    tonerReplacements.Add(new Tuple<DateTime, int>(tonerReplacementDates[i], Convert.ToInt32(Math.Round(simulatedReplacementDays.Average(), 0))));
            }
            // The last history date closes the list, so the final test point has a cut-off; it
            // gets the average over all cycles.
            tonerReplacements.Add(new Tuple<DateTime, int>(_tonerHistory.Keys.Last(), Convert.ToInt32(Math.Round(simulatedReplacementDays.Average(), 0))));

            // This copy is needed because _tonerHistory is cleared and refilled for every test
            // point.
            SortedDictionary<DateTime, Tuple<DateTime, ushort>> fullHistory = new SortedDictionary<DateTime, Tuple<DateTime,
                                                ushort>>(_tonerHistory);

            BypassMinimumTonerReplacementCheck = true;
            List<Tuple<string, string, string>> results = new List<Tuple<string, string, string>>();
            details = new Dictionary<DateTime, double?[]>();
            details.Clear();
            // Each pass keeps data up to test point i+1 but predicts only up to test point i's
            // date.
            for (int i = 0; i < tonerReplacements.Count - 1; i++)
            {
                _tonerHistory.Clear();
                int j = 0;
                foreach (KeyValuePair<DateTime, Tuple<DateTime, ushort>> kv in fullHistory)
                {
                    if (kv.Key <= tonerReplacements[i + 1].Item1)
                        _tonerHistory.Add(kv.Key.AddDays(j), new Tuple<DateTime, ushort>(kv.Value.Item1.AddDays(j), kv.Value.Item2));
                }

                int replacementInDays = tonerReplacements[i].Item2;
                string estimation = "";
                int nbDays;
                string strNbDays;

                try
                {

                    PreProcess();

                    DateTime predictToDate = tonerReplacements[i].Item1;
                    GetLinearReplacementDatePrediction(GetSimulatedLevelChanges(_tonerHistory.Keys.First(), predictToDate));

                    nbDays = GetPrediction(predictToDate);

                    strNbDays = nbDays.ToString();
                    foreach (Tuple<DateTime, ushort?, double?, double?> lc in SimulatedLevelChanges)
                    {
                        DateTime x = lc.Item1.AddDays(-j);

                        if (!details.ContainsKey(x))
                            details.Add(x, new double?[tonerReplacements.Count + 2]);
                        details[x][0] = lc.Item2;
                        details[x][1] = lc.Item3;

                        if (AdjustedTonerHistory.ContainsKey(x))
                            details[x][2] = AdjustedTonerHistory[x];
                    }
                    foreach (Tuple<DateTime, double?, double?> lc in LinearPredictionLevelChanges)
                    {
                        DateTime x = lc.Item1.AddDays(-j);

                        if (!details.ContainsKey(x))
                            details.Add(x, new double?[tonerReplacements.Count + 2]);
                        details[x][i + 3] = lc.Item3;
                    }

                    // This is the ratio of predicted days to average cycle days; 30 against 33
                    // gives 0.91.
                    estimation = (Math.Round((double)nbDays / replacementInDays, 2)).ToString();
                }
                catch (Exception ex)
                {
                    // A failed run puts its message in the row's first field and leaves estimation
                    // empty, so the remaining test points still run.
                    strNbDays = ex.Message;
                }

                results.Add(new Tuple<string, string, string>(strNbDays, replacementInDays.ToString(), estimation));
            }
            BypassMinimumTonerReplacementCheck = false;
            return results;
        }
        /// <summary>
        /// Runs the linear prediction over simulated level changes from the first to the last
        /// history date.
        /// </summary>
        protected override Tuple<DateTime, int, int> GetReplacementDatePrediction()
        {
            DateTime lastDate = _tonerHistory.Keys.Last();
            return GetLinearReplacementDatePrediction(GetSimulatedLevelChanges(_tonerHistory.Keys.First(), lastDate));
        }
        /// <summary>
        /// Only the cleaning calls receive the raw sequences. Validation, preprocessing and
        /// prediction take no arguments and work on the state those calls leave, so this order is
        /// required.
        /// </summary>
        public override Tuple<DateTime, int, int> Calculate(IEnumerable<Tuple<DateTime, ushort>> tonerHistory, IEnumerable<Tuple<DateTime, uint>> counterHistory)
        {
            //We remove duplicate toner values (for multiple date at the exact same time)
            RemoveInvalidOrDuplicateTonerEntries(tonerHistory);
            RemoveInvalidOrDuplicateCounterEntries(counterHistory);
            //We validate the inputs
            ValidateInputs();
            PreProcess();
            Tuple<DateTime, int, int> p = GetReplacementDatePrediction();
            CheckPrediction(p);
            return p;
        }
        public TonerReplacementLinearPredictionModel() : base()
        {
            //We intialize all sampling rates
            _samplingFactors.Add(new Tuple<short, short>(-6, -1), new Tuple<short, short>(-15, 65));
            _samplingFactors.Add(new Tuple<short, short>(-10, -1), new Tuple<short, short>(-15, 65));
            _samplingFactors.Add(new Tuple<short, short>(-17, -1), new Tuple<short, short>(-15, 65));
            _samplingFactors.Add(new Tuple<short, short>(-24, -1), new Tuple<short, short>(-15, 65));
        }
    }
}
