using MathNet.Numerics.Statistics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Analytics.TonerPrediction.Toner
{
    public partial class TonerReplacementCyclicPredictionModel
    {
        /// <summary>
        /// Calculates the toner level of the printer since the last reading and predicts the date when toner will end
        /// using the cyclic regression approach.
        /// </summary>
        /// <param name="currentDate">Current date for simulation.</param>
        /// <returns>A tuple containing the predicted replacement date, the lower and the upper confidence levels.</returns>
        /// <remarks>
        /// This function fits the weekly, monthly and (when the history covers a whole year) yearly cyclic regression models in turn,
        /// each one on the level changes left by the previous one, and simulates these toner level changes together with the combined
        /// level changes. Finally, the combined level changes will be added to the toner level until it reaches zero.
        /// </remarks>
        private Tuple<DateTime, int, int> GetSimulatedReplacementDatePrediction(DateTime currentDate)
        {
            DateTime firstDate = _tonerHistory.Keys.First();
            DateTime lastDate = _tonerHistory.Keys.Last();
            UsedLinear = false;

            IList<Tuple<DateTime, double>> tonerLevelChange = GetSimulatedLevelChanges(firstDate, currentDate);

            // Prediction using the linear regression model
            Tuple<DateTime, int, int> linearRegOnData = GetLinearReplacementDatePrediction(tonerLevelChange);
            // Remaining days count from today's date, not from currentDate, so the same history
            // gives a different value on each run.
            LinearPredictionRemainingDays = (linearRegOnData.Item1 - DateTime.Now.Date).Days;
            LinearPredictionReplacementDate = linearRegOnData.Item1;
            LinearPredictionLowerConfidenceLevel = linearRegOnData.Item2;
            LinearPredictionUpperConfidenceLevel = linearRegOnData.Item3;

            // Prediction using the weekly cycle regression model
            CalculateRegression(tonerLevelChange, null!, firstDate, Frequency.Weekly, WeeklyRegression);
            // Weekly fit is measured against the constant LinearLevelChange, so no residual
            // dictionary is passed; SimulateA only reads it for non-weekly frequencies.
            SimulateA(false, false, Frequency.Weekly, WeeklyRegression, null!, WeeklyPredictionLevel, WeeklyPredictionLevelChange);

            // Prediction using the monthly cycle regression model
            CalculateRegression(tonerLevelChange, WeeklyPredictionLevelChange, firstDate, Frequency.Monthly, MonthlyRegression);
            // Monthly is fitted on what the weekly simulation leaves; this must run after the
            // weekly step, or the dictionary is empty and the key lookups fail.
            SimulateA(false, false, Frequency.Monthly, MonthlyRegression, WeeklyPredictionLevelChange, MonthlyPredictionLevel, MonthlyPredictionLevelChange);

            // Prediction using the yearly cycle regression model. This model will not be applied if currentDate - firstDate < 365 (the length of the yearly cycle)
            // if currentDate - firstDate >= 365, it means at least the whole training data has passed one cycle.
            bool yearlyCyclicPrediction = false;
            // Yearly terms need at least 365.25 days between the first reading and currentDate;
            // otherwise the yearly regression keeps its old coefficients and is skipped
            // everywhere.
            if ((currentDate - firstDate).Days >= _frequencyCycle[Frequency.Yearly])
            {
                CalculateRegression(tonerLevelChange, MonthlyPredictionLevelChange, firstDate, Frequency.Yearly, YearlyRegression);
                SimulateA(false, false, Frequency.Yearly, YearlyRegression, MonthlyPredictionLevelChange, YearlyPredictionLevel, YearlyPredictionLevelChange);
                yearlyCyclicPrediction = true;
            }

            // Combined toner level changes using simulated cycles
            SimulateA(true, yearlyCyclicPrediction, Frequency.Yearly, null!, null!, CombinedPredictionLevel, CombinedPredictionLevelChange);

            // Used the combined cyclic pattern of toner level changes until the accumulated sum of estimated toner consumption
            // reach the remaining toner level
            DateTime estReplacementDate = lastDate;
            // A steady level change of zero or above never drives the level to zero, so this loop
            // would not end.
            double lastTonerLevel = _tonerHistory.Last().Value.Item2;
            while (lastTonerLevel > 0)
            {
                estReplacementDate = estReplacementDate.AddDays(1);
                double level = LinearLevelChange;
                level += CalculateLevelChange((int)(estReplacementDate - firstDate).Days, Frequency.Weekly, WeeklyRegression);
                level += CalculateLevelChange((int)(estReplacementDate - firstDate).Days, Frequency.Monthly, MonthlyRegression);
                if (yearlyCyclicPrediction)
                    level += CalculateLevelChange((int)(estReplacementDate - firstDate).Days, Frequency.Yearly, YearlyRegression);
                lastTonerLevel += level;
            }

            // Calculating confidence interval
            Tuple<int, int> confInterval = GetAdjustedConfidenceLevel();

            Tuple<DateTime, int, int> tonerZeroDate = new(estReplacementDate, confInterval.Item1, confInterval.Item2);
            // Day counts come from currentDate, not from estReplacementDate; FallbackPredictionA
            // reruns its own walk over CombinedPredictionLevel.
            int daysUntilEstimateOfReplacementDate = FallbackPredictionA(currentDate);

            // If the estimated number of days is out of the ±100 days range,
            // use the linear regression model to predict the replacement date
            if (daysUntilEstimateOfReplacementDate > FALLBACK_THRESHOLD || daysUntilEstimateOfReplacementDate < -FALLBACK_THRESHOLD)
            {
                tonerZeroDate = new(LinearPredictionReplacementDate, confInterval.Item1, confInterval.Item2);
                UsedLinear = true;
            }

            return tonerZeroDate;
        }
    }
}
