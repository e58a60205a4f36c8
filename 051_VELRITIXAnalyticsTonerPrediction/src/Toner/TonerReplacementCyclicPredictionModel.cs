using VELRITIX.Analytics.TonerPrediction.Abstract;
using MathNet.Numerics;
using MathNet.Numerics.LinearRegression;
using MathNet.Numerics.Statistics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Analytics.TonerPrediction.Toner
{
    /// <summary>
    /// Analyzes toner level history and identifies a repeatable pattern of toner level usage in order to predict when the level will reach zero.
    /// If the prediction based on the cyclic pattern is too far off, the prediction will be based on linear levels.
    /// We have done our best to identify and cover all known use cases, however, there is no guarantee that all such cases have been covered.
    /// </summary>
    /// <remarks>
    /// We will assume that the periods between successive toner replacements are similar and contain repeating cycles of toner usage
    /// (depending on the monthly or weekly usage of each printer). We will define cyclical variations in toner usage: weekly cycles, monthly cycles, yearly cycles,
    /// on top of a linear level of changes.
    /// The cyclical variations are determined by regression analysis using the following equation:
    /// L<sub>i</sub> - L<sub>linear</sub> = c<sub>1</sub> + c<sub>2</sub> sin(2πt<sub>i</sub>/p) + c<sub>3</sub> cos(2πt<sub>i</sub>/p) + c<sub>4</sub> sin(2πt<sub>i</sub>/(p/2)) + c<sub>5</sub> cos(2πt<sub>i</sub>/(p/2))
    /// where L<sub>i</sub> is the toner level change at time t<sub>i</sub>, L<sub>linear</sub> is a linear level of changes based on simple linear regression, and p is the assumed cyclical period.
    /// The weekly model is fitted against the linear level of changes, the monthly model against the weekly simulated changes and the yearly model
    /// (only when the history covers at least one year) against the monthly simulated changes.
    /// <para>The '<c>combined</c>' frequency is calculated using a combination of the cyclical variations and linear level changes.
    /// The combined daily level changes are added to the last toner level until it reaches zero.</para>
    /// <para>If the number of days given by the combined prediction lies outside the ±<see cref="FALLBACK_THRESHOLD"/> day range,
    /// the linear regression prediction will be used instead.</para>
    /// </remarks>
    public partial class TonerReplacementCyclicPredictionModel : TonerReplacementPredictionModel
    {
        #region Properties

        /// <summary>
        /// When the combined cyclic prediction is not reliable, the linear regression model will be used in replacement;
        /// the replacement date can be anytime within ±100 day range. This parameter will determine if the replacement date
        /// prediction out of this range and it should be calculated with a different method or not.
        /// </summary>
        protected const ushort FALLBACK_THRESHOLD = 100;

        /// <summary>
        /// The weekly predictions.
        /// </summary>
        /// <remarks>
        /// Each member of the list is a <see cref="Tuple{DateTime, Double}"/> where the first element is the simulated level date, and the second item is the simulated level.
        /// </remarks>
        public readonly List<Tuple<DateTime, double?>> WeeklyPredictionLevel = [];

        /// <summary>
        /// The weekly level changes.
        /// </summary>
        /// <remarks>
        /// The weekly and monthly level forecast is formed iteratively. This dictionary contains, for each date in the training data,
        /// all values of cyclic fluctuations computed for previous periods using the regression parameters for prediction period. These values will be subtracted from
        /// regression response values in successive periods and the remaining values will be used as the new response for next period's computations.
        /// </remarks>
        public readonly Dictionary<DateTime, double> WeeklyPredictionLevelChange = [];

        /// <summary>
        /// The weekly regression coefficients.
        /// </summary>
        /// <remarks>
        /// The weekly regression coefficients.
        /// </remarks>
        public readonly List<double> WeeklyRegression = [];

        /// <summary>
        /// The monthly predictions.
        /// </summary>
        /// <remarks>
        /// Each member of the list is a <see cref="Tuple{DateTime, Double}"/> where the first element is the simulated level date, and the second item is the simulated level.
        /// </remarks>
        public readonly List<Tuple<DateTime, double?>> MonthlyPredictionLevel = [];

        /// <summary>
        /// The monthly level changes.
        /// </summary>
        /// <remarks>
        /// The weekly and monthly level forecast is formed iteratively. This dictionary contains, for each date in the training data,
        /// all values of cyclic fluctuations computed for previous periods using the regression parameters for prediction period. These values will be subtracted from
        /// regression response values in successive periods and the remaining values will be used as the new response for next period's computations.
        /// </remarks>
        public readonly Dictionary<DateTime, double> MonthlyPredictionLevelChange = [];

        /// <summary>
        /// The monthly regression coefficients.
        /// </summary>
        /// <remarks>
        /// The monthly regression coefficients.
        /// </remarks>
        public readonly List<double> MonthlyRegression = [];

        /// <summary>
        /// The yearly predictions.
        /// </summary>
        /// <remarks>
        /// Each member of the list is a <see cref="Tuple{DateTime, Double}"/> where the first element is the simulated level date, and the second item is the simulated level.
        /// </remarks>
        public readonly List<Tuple<DateTime, double?>> YearlyPredictionLevel = [];

        /// <summary>
        /// The yearly level changes.
        /// </summary>
        /// <remarks>
        /// The yearly level forecast is formed iteratively. This dictionary contains, for each date in the training data,
        /// all values of cyclic fluctuations computed for previous periods using the regression parameters for prediction period. These values will be subtracted from
        /// regression response values in successive periods and the remaining values will be used as the new response for next period's computations.
        /// </remarks>
        public readonly Dictionary<DateTime, double> YearlyPredictionLevelChange = [];

        /// <summary>
        /// The yearly regression coefficients.
        /// </summary>
        /// <remarks>
        /// The yearly regression coefficients.
        /// </remarks>
        public readonly List<double> YearlyRegression = [];

        /// <summary>
        /// The combined predictions.
        /// </summary>
        /// <remarks>
        /// Each member of the list is a <see cref="Tuple{DateTime, Double}"/> where the first element is the simulated level date, and the second item is the simulated level.
        /// </remarks>
        public readonly List<Tuple<DateTime, double?>> CombinedPredictionLevel = [];

        /// <summary>
        /// The combined level changes.
        /// </summary>
        /// <remarks>
        /// This dictionary contains, for each date in the training data, the linear level change combined with the weekly, monthly
        /// and, where applicable, yearly cyclic fluctuations.
        /// </remarks>
        public readonly Dictionary<DateTime, double> CombinedPredictionLevelChange = [];

        /// <summary>
        /// Gets a value indicating whether the liear regression analysis is used in the prediction or not.
        /// </summary>
        /// <remarks>
        /// This property will be set when the combined cyclic prediction is out of the fallback range.
        /// </remarks>
        public bool UsedLinear { get; private set; } = false;

        /// <summary>
        /// The length of each cycle.
        /// </summary>
        /// <remarks>
        /// The key is the type of the frequency, and its value determines the length of its cycle.
        /// </remarks>
        private readonly Dictionary<Frequency, double> _frequencyCycle = new()
        {
            {Frequency.Weekly, 7},
            {Frequency.Monthly, 30.45},
            {Frequency.Yearly, 365.25}
        };

        /// <summary>
        /// Number of cycles to be used for fitting the model.
        /// </summary>
        private const int CYCLE = 2;

        #endregion

        #region C'tors

        /// <summary>
        /// Initializes a new instance of the <see cref="TonerReplacementCyclicPredictionModel"/> class.
        /// </summary>
        public TonerReplacementCyclicPredictionModel()
        {
            _samplingFactors.Add(new Tuple<short, short>(-6, -1), new Tuple<short, short>(-15, 15));
            _samplingFactors.Add(new Tuple<short, short>(-10, -1), new Tuple<short, short>(-15, 15));
            _samplingFactors.Add(new Tuple<short, short>(-17, -1), new Tuple<short, short>(-15, 15));
            _samplingFactors.Add(new Tuple<short, short>(-24, -1), new Tuple<short, short>(-15, 15));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Calculates the angle (in radians) of the sample value of <paramref name="x"/> for specified <paramref name="frequency"/> for regression analysis.
        /// </summary>
        /// <param name="x">Sample value of x (for this model it is the number of days since the last sample date).</param>
        /// <param name="frequency">The prediction frequency, (Weekly, Monthly, Yearly).</param>
        /// <returns></returns>
        private double CalculateRadialFrequency(int x, Frequency frequency)
        {
            return (2 * Math.PI * (x / _frequencyCycle[frequency]));
        }

        /// <summary>
        /// Calculates the variation in toner <paramref name="level"/> about an overall mean using series of sine and cosine functions.
        /// </summary>
        /// <param name="level">Toner level at each sample point.</param>
        /// <param name="begin">The term number (<c>0</c>, <c>1</c>, <c>2</c>, <c>3</c>).</param>
        /// <returns></returns>
        /// <remarks>
        /// <paramref name="level"/> parameter graphically indicates an alternating increase and decrease in toner level with greater velocity when <paramref name="begin"/> is <c>2</c> or <c>3</c>.
        /// </remarks>
        private double CalculateLevelVariation(double level, int begin)
        {
            double angle = level * (begin / 2 + 1);
            return (begin % 2 != 0 ? Math.Sin(angle) : Math.Cos(angle));
        }

        /// <summary>
        /// Calculates the toner level of printer <paramref name="x"/> at each sample point using a series of sine and cosine functions.
        /// </summary>
        /// <param name="x">Sample value of x (for this model it is the number of days since the last sample date).</param>
        /// <param name="frequency">The prediction frequency, (Weekly, Monthly, Yearly).</param>
        /// <param name="regressor">An array of regression parameters used to predict level changes.</param>
        /// <returns></returns>
        /// <remarks>
        /// This function is typically used to generate a forecast of the toner level of a printer based on the sample days from the last date
        /// after the toner replacement was detected and the estimated regression parameters from the model training data.
        /// </remarks>
        private double CalculateLevelChange(int x, Frequency frequency, IList<double> regressor)
        {
            double rf = CalculateRadialFrequency(x, frequency);
            double sum = regressor[0];
            for (int i = 0; i < 4; i++)
                sum += regressor[i + 1] * CalculateLevelVariation(rf, i);
            return sum;
        }

        /// <summary>
        /// Calculates the regression parameters between toner level change history <paramref name="tonerLevelChange"/> and the date in the <paramref name="truncatedTonerHistory"/>.
        /// </summary>
        /// <param name="tonerLevelChange">The toner level change dictionary.</param>
        /// <param name="truncatedTonerHistory">Truncated toner history.</param>
        /// <param name="tonerReplaced">The date toner was replaced.</param>
        /// <param name="frequency">The frequency (<c>weekly</c>, <c>monthly</c>, <c>yearly</c>) to be used in regression calculation.</param>
        /// <param name="regressor">A list of 5 regression parameters.</param>
        private void CalculateRegression(IList<Tuple<DateTime, double>> tonerLevelChange, Dictionary<DateTime, double> truncatedTonerHistory, DateTime tonerReplaced, Frequency frequency, List<double> regressor)
        {
            List<double> values = [];
            regressor.Clear();
            IEnumerable<Tuple<DateTime, double>> eligibleEntries = tonerLevelChange.Where(p => p.Item2 <= 0);
            int count = eligibleEntries.Count();
            if (count == 0)
                throw new NotEnoughTonerHistoryException(string.Format("There is not enough level changes to analyze for {0} regression.", frequency.ToString()));
            double[][] x = new double[count][];
            int counter = 0;

            foreach (Tuple<DateTime, double> entry in eligibleEntries)
            {
                double[] temp = new double[4];
                double rf = CalculateRadialFrequency((int)(entry.Item1 - tonerReplaced).Days, frequency);
                for (int i = 0; i < temp.Length; i++)
                    temp[i] = CalculateLevelVariation(rf, i);
                x[counter++] = temp;

                if (frequency == Frequency.Weekly)
                    values.Add(entry.Item2 - LinearLevelChange);
                else
                    values.Add(entry.Item2 - truncatedTonerHistory[entry.Item1]);
            }

            values.MeanStandardDeviation();
            double[] y = values.ToArray();

            try
            {
                regressor.AddRange([.. Fit.MultiDim(x, y, true, DirectRegressionMethod.NormalEquations)]);
            }
            catch (Exception ex)
            {
                throw new NotEnoughTonerHistoryException(ex.Message);
            }
        }

        /// <summary>
        /// Simulate the tonel level change.
        /// </summary>
        /// <param name="actual">Combine the linear level change with the weekly, monthly and (optionally) yearly regressions, or else,
        /// use only the given <paramref name="regressor"/> on top of the truncated history.</param>
        /// <param name="yearlyPrediction">Predict for yearly cyclic variation or not.</param>
        /// <param name="frequency">The prediction frequency, (Weekly, Monthly, Yearly).</param>
        /// <param name="regressor">An array of regression parameters used to predict level changes.</param>
        /// <param name="truncatedTonerHistory">The truncated/adjusted toner history.</param>
        /// <param name="predictionLevel">The predicted level.</param>
        /// <param name="predictionLevelChange">The predicted level changes.</param>
        private void Simulate(bool actual, bool yearlyPrediction, Frequency frequency, IList<double> regressor, Dictionary<DateTime, double> truncatedTonerHistory, List<Tuple<DateTime, double?>> predictionLevel, Dictionary<DateTime, double> predictionLevelChange)
        {
            DateTime tonerReplacedDate = _tonerHistory.Keys.First();
            DateTime simulatedDate = _tonerHistory.Keys.First();
            DateTime lastDate = _tonerHistory.Keys.Last();
            double lastTonerLevel = 0;
            int counter = 0;

            predictionLevel.Clear();
            predictionLevelChange.Clear();

            while (simulatedDate <= lastDate)
            {
                double level;
                if (!actual)
                {
                    level = frequency == Frequency.Weekly ? LinearLevelChange : truncatedTonerHistory[simulatedDate];
                    level += CalculateLevelChange((int)(simulatedDate - tonerReplacedDate).Days, frequency, regressor);
                }
                else
                {
                    level = LinearLevelChange;
                    level += CalculateLevelChange((int)(simulatedDate - tonerReplacedDate).Days, Frequency.Weekly, WeeklyRegression);
                    level += CalculateLevelChange((int)(simulatedDate - tonerReplacedDate).Days, Frequency.Monthly, MonthlyRegression);
                    if (yearlyPrediction)
                        level += CalculateLevelChange((int)(simulatedDate - tonerReplacedDate).Days, Frequency.Yearly, YearlyRegression);
                }

#if NETSTANDARD2_0
                if (_tonerHistory.ContainsKey(simulatedDate) && (counter == 0 || _tonerHistory[simulatedDate].Item2 - lastTonerLevel >= 50))
#else
                if (_tonerHistory.TryGetValue(simulatedDate, out Tuple<DateTime, ushort>? value) && (counter == 0 || value.Item2 - lastTonerLevel >= 50))
#endif
                    predictionLevel.Add(new(simulatedDate, _tonerHistory[simulatedDate].Item2));
                else
                    predictionLevel.Add(new(simulatedDate, predictionLevel[predictionLevel.Count - 1].Item2 > 0 ? (predictionLevel[predictionLevel.Count - 1].Item2 + level < 0 ? 0 : predictionLevel[predictionLevel.Count - 1].Item2 + level) : null));
                predictionLevelChange.Add(simulatedDate, level);

                if (_tonerHistory.ContainsKey(simulatedDate))
                    lastTonerLevel = _tonerHistory[simulatedDate].Item2;

                simulatedDate = simulatedDate.AddDays(1);
                counter++;
            }
        }

        /// <summary>
        /// Simulate the tonel level change.
        /// </summary>
        /// <param name="actual">Combine the linear level change with the weekly, monthly and (optionally) yearly regressions, or else,
        /// use only the given <paramref name="regressor"/> on top of the truncated history.</param>
        /// <param name="yearlyPrediction">Predict for yearly cyclic variation or not.</param>
        /// <param name="frequency">The prediction frequency, (Weekly, Monthly, Yearly).</param>
        /// <param name="regressor">An array of regression parameters used to predict level changes.</param>
        /// <param name="truncatedTonerHistory">The truncated/adjusted toner history.</param>
        /// <param name="predictionLevel">The predicted level.</param>
        /// <param name="predictionLevelChange">The predicted level changes.</param>
        /// <remarks>
        /// This is a new version that used the AdjustedTonerHistory as input. Only difference is the data source.
        /// </remarks>
        private void SimulateA(bool actual, bool yearlyPrediction, Frequency frequency, IList<double> regressor, Dictionary<DateTime, double> truncatedTonerHistory, List<Tuple<DateTime, double?>> predictionLevel, Dictionary<DateTime, double> predictionLevelChange)
        {
            DateTime tonerReplacedDate = AdjustedTonerHistory.Keys.First();
            DateTime simulatedDate = AdjustedTonerHistory.Keys.First();
            DateTime lastDate = AdjustedTonerHistory.Keys.Last();
            double lastTonerLevel = 0;
            int counter = 0;

            predictionLevel.Clear();
            predictionLevelChange.Clear();

            while (simulatedDate <= lastDate)
            {
                double level;
                if (!actual)
                {
                    level = frequency == Frequency.Weekly ? LinearLevelChange : truncatedTonerHistory[simulatedDate];
                    level += CalculateLevelChange((int)(simulatedDate - tonerReplacedDate).Days, frequency, regressor);
                }
                else
                {
                    level = LinearLevelChange;
                    level += CalculateLevelChange((int)(simulatedDate - tonerReplacedDate).Days, Frequency.Weekly, WeeklyRegression);
                    level += CalculateLevelChange((int)(simulatedDate - tonerReplacedDate).Days, Frequency.Monthly, MonthlyRegression);
                    if (yearlyPrediction)
                        level += CalculateLevelChange((int)(simulatedDate - tonerReplacedDate).Days, Frequency.Yearly, YearlyRegression);
                }

#if NETSTANDARD2_0
                if (AdjustedTonerHistory.ContainsKey(simulatedDate) && (counter == 0 || AdjustedTonerHistory[simulatedDate] - lastTonerLevel >= 50))
#else
                if (AdjustedTonerHistory.TryGetValue(simulatedDate, out ushort useless) && (counter == 0 || AdjustedTonerHistory[simulatedDate] - lastTonerLevel >= 50))
#endif
                    predictionLevel.Add(new(simulatedDate, AdjustedTonerHistory[simulatedDate]));
                else
                    predictionLevel.Add(new(simulatedDate, predictionLevel[predictionLevel.Count - 1].Item2 > 0 ? (predictionLevel[predictionLevel.Count - 1].Item2 + level < 0 ? 0 : predictionLevel[predictionLevel.Count - 1].Item2 + level) : null));
                predictionLevelChange.Add(simulatedDate, level);

                if (AdjustedTonerHistory.ContainsKey(simulatedDate))
                    lastTonerLevel = AdjustedTonerHistory[simulatedDate];

                simulatedDate = simulatedDate.AddDays(1);
                counter++;
            }
        }

        /// <summary>
        /// Predicts the number of days until replacement using the combined cyclic prediction one month before the last reading.
        /// </summary>
        /// <returns></returns>
        private int FallbackPrediction()
        {
            return FallbackPredictionA(_tonerHistory.Keys.Last().AddMonths(-1));
        }

        /// <summary>
        /// Predicts the replacement date using the linear regression.
        /// </summary>
        /// <param name="currentDate">Current date for prediction.</param>
        /// <returns></returns>
        private int FallbackPrediction(DateTime currentDate)
        {
            DateTime firstDate = _tonerHistory.Keys.First();
            DateTime lastDate = _tonerHistory.Keys.Last();

            int rD = 0;
            int index = LinearPredictionLevelChanges.Count - 1;
            while (index >= 0 && !LinearPredictionLevelChanges[index].Item3.HasValue)
                index--;

            DateTime predDate = LinearPredictionLevelChanges[index].Item1;
            double level = LinearPredictionLevelChanges[index].Item3!.Value;
            ushort lastTL = _tonerHistory.Values.Last().Item2;
            DateTime upperLevelDate = _tonerHistory.Keys.Last();

            if (lastTL == level)
                rD = (int)(predDate - upperLevelDate).Days;
            else if (level < lastTL)
            {
                List<Tuple<DateTime, ushort>> tonerValues = [.. _tonerHistory.Values];
                int tonerValuesIndex = tonerValues.Count - 1;
                int tempIndex = index - 1;
                do
                {
                    double diff = tonerValues[tonerValuesIndex].Item2;
                    tempIndex = index - 1;
                    for (; tempIndex >= 0; tempIndex--)
                    {
                        if (LinearPredictionLevelChanges[tempIndex].Item3! > diff)
                            break;
                    }
                    tonerValuesIndex--;
                } while (tonerValuesIndex >= 0 && tempIndex < 0);

                rD = (int)(LinearPredictionLevelChanges[tempIndex].Item1 - upperLevelDate).Days;
            }
            else
            {
                DateTime tempDate = upperLevelDate;
                double diff = level;
                do
                {
                    tempDate = tempDate.AddDays(1);
                    diff += LinearLevelChange;
                } while (diff > lastTL);

                rD = (int)(tempDate - upperLevelDate).Days;
            }

            return rD;
        }

        /// <summary>
        /// Predicts the number of days until replacement using the combined cyclic prediction.
        /// </summary>
        /// <param name="currentDate">Current date for prediction.</param>
        /// <returns></returns>
        private int FallbackPredictionA(DateTime currentDate)
        {
            DateTime firstDate = _tonerHistory.Keys.First();
            DateTime lastDate = _tonerHistory.Keys.Last();

            bool yearlyCyclicPrediction = (currentDate - firstDate).Days >= _frequencyCycle[Frequency.Yearly];

            int rD = 0;
            int index = CombinedPredictionLevel.Count - 1;
            while (index >= 0 && !CombinedPredictionLevel[index].Item2.HasValue)
                index--;

            DateTime predDate = CombinedPredictionLevel[index].Item1;
            double level = CombinedPredictionLevel[index].Item2!.Value;
            DateTime upperLevelDate = _tonerHistory.Keys.Last();
            ushort lastTL = _tonerHistory.Values.Last().Item2;

            if (lastTL == level)
            {
                TimeSpan diff = predDate - upperLevelDate;
                rD = (int)diff.Days;
            }
            else if (level < lastTL)
            {
                List<Tuple<DateTime, ushort>> tonerValues = [.. _tonerHistory.Values];
                int tonerValuesIndex = tonerValues.Count - 1;
                int tempIndex = index - 1;
                do
                {
                    double diff = tonerValues[tonerValuesIndex].Item2;
                    tempIndex = index - 1;
                    for (; tempIndex >= 0; tempIndex--)
                    {
                        if (CombinedPredictionLevel[tempIndex].Item2! > diff)
                            break;
                    }
                    tonerValuesIndex--;
                } while (tonerValuesIndex >= 0 && tempIndex < 0);
                TimeSpan diff2 = CombinedPredictionLevel[tempIndex].Item1 - upperLevelDate;
                rD = (int)diff2.Days;
            }
            else
            {
                DateTime tempDate = upperLevelDate;
                double diff = level;
                do
                {
                    tempDate = tempDate.AddDays(1);
                    double temp = LinearLevelChange;
                    temp += CalculateLevelChange((int)(tempDate - firstDate).Days, Frequency.Weekly, WeeklyRegression);
                    temp += CalculateLevelChange((int)(tempDate - firstDate).Days, Frequency.Monthly, MonthlyRegression);
                    if (yearlyCyclicPrediction)
                        temp += CalculateLevelChange((int)(tempDate - firstDate).Days, Frequency.Yearly, YearlyRegression);
                    diff += temp;
                } while (diff > lastTL);
                TimeSpan diff2 = tempDate - upperLevelDate;
                rD = (int)diff2.Days;
            }

            return rD;
        }

        /// <summary>
        /// Get confidence levels by repeating the prediction on the <paramref name="tonerHistory">toner history</paramref> truncated at each detected toner replacement.
        /// </summary>
        /// <param name="tonerHistory">Printer's toner level history.</param>
        /// <param name="counterHistory">Printer's meter count history.</param>
        /// <param name="details">Detailed history of prediction.</param>
        /// <returns>
        /// A list of tuples containing the predicted number of days (or the error message), the average replacement interval in days, and the ratio between them.
        /// </returns>
        public List<Tuple<string, string, string>> GetConfidenceLevels(IEnumerable<Tuple<DateTime, ushort>> tonerHistory, IEnumerable<Tuple<DateTime, uint>> counterHistory, out Dictionary<DateTime, double?[]> details)
        {
            RemoveInvalidOrDuplicateTonerEntries(tonerHistory);
            RemoveInvalidOrDuplicateCounterEntries(counterHistory);

            ValidateInputs();

            DateTime firstDate = _tonerHistory.Keys.First();
            double lastTonerLevel = _tonerHistory.Values.First().Item2;

            ushort sampleCount = 0;
            List<DateTime> samples = [];

            foreach (KeyValuePair<DateTime, Tuple<DateTime, ushort>> item in _tonerHistory)
            {
                if (item.Value.Item2 - lastTonerLevel > 50)
                {
                    samples.Add(item.Key.AddDays(-1));
                    sampleCount++;
                }
                lastTonerLevel = item.Value.Item2;
            }

            if (sampleCount < 3)
                throw new NotEnoughTonerReplacementException(string.Format("There is not enough toner replacement for analysis. At least {0} toner replacements are needed; only {1} toner replacement(s) were identified.", 3, sampleCount));

            List<Tuple<DateTime, int>> replacementDates = new();
            List<int> sampleLength = new();
            for (int i = 0; i < samples.Count; i++)
            {
                if (i == 0)
                    sampleLength.Add((samples[i] - _tonerHistory.Keys.First()).Days + 1);
                else
                    sampleLength.Add((samples[i] - samples[i - 1]).Days + 1);
                if (i >= 2)
                    replacementDates.Add(new(samples[i], Convert.ToInt32(Math.Round(sampleLength.Average(p => p), 0))));
            }
            replacementDates.Add(new(_tonerHistory.Keys.Last(), Convert.ToInt32(Math.Round(sampleLength.Average(p => p), 0))));

            SortedDictionary<DateTime, Tuple<DateTime, ushort>> originalHistory = new(_tonerHistory);
            BypassMinimumTonerReplacementCheck = true;
            List<Tuple<string, string, string>> result = [];
            details = new Dictionary<DateTime, double?[]>();
            details.Clear();

            for (int i = 0; i < replacementDates.Count - 1; i++)
            {
                _tonerHistory.Clear();
                int timeShift = 0;
                foreach (KeyValuePair<DateTime, Tuple<DateTime, ushort>> item in originalHistory)
                    if (item.Key <= replacementDates[i + 1].Item1)
                        _tonerHistory.Add(item.Key.AddDays(timeShift), new(item.Value.Item1.AddDays(timeShift), item.Value.Item2));

                int confidenceLevel = replacementDates[i].Item2;

                try
                {
                    PreProcess();

                    DateTime estimatedDate = replacementDates[i].Item1;
                    GetSimulatedReplacementDatePrediction(estimatedDate);
                    int daysUntilEstimateOfReplacementDate = !UsedLinear ? FallbackPredictionA(estimatedDate) : FallbackPrediction(estimatedDate);

                    string a = daysUntilEstimateOfReplacementDate.ToString();

                    foreach (Tuple<DateTime, ushort?, double?, double?> item in SimulatedLevelChanges)
                    {
                        DateTime key = item.Item1.AddDays(-timeShift);

                        if (!details.ContainsKey(key))
                            details.Add(key, new double?[replacementDates.Count + 2]);

                        details[key][0] = item.Item2.HasValue ? item.Item2.Value : null;
                        details[key][1] = item.Item3;
#if NETSTANDARD2_0
                        if (AdjustedTonerHistory.ContainsKey(key))
#else
                        if (AdjustedTonerHistory.TryGetValue(key, out ushort useless))
#endif
                            details[key][2] = (double)AdjustedTonerHistory[key];
                    }

                    if (!UsedLinear)
                        foreach (Tuple<DateTime, double?> item in CombinedPredictionLevel)
                        {
                            DateTime key = item.Item1.AddDays(-timeShift);

                            if (!details.ContainsKey(key))
                                details.Add(key, new double?[replacementDates.Count + 2]);

                            details[key][i + 3] = item.Item2;
                        }
                    else
                        foreach (Tuple<DateTime, double?, double?> item in LinearPredictionLevelChanges)
                        {
                            DateTime key = item.Item1.AddDays(-timeShift);

                            if (!details.ContainsKey(key))
                                details.Add(key, new double?[replacementDates.Count + 2]);

                            details[key][i + 3] = item.Item3;
                        }

                    result.Add(new(a, confidenceLevel.ToString(), Math.Round((double)daysUntilEstimateOfReplacementDate / confidenceLevel, 2).ToString()));
                }
                catch (Exception e)
                {
                    string a = e.Message;
                    result.Add(new(a, confidenceLevel.ToString(), ""));
                }
            }

            BypassMinimumTonerReplacementCheck = false;
            return result;
        }

        #endregion
    }
}
