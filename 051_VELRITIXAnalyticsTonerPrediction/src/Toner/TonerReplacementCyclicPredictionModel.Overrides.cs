using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Analytics.TonerPrediction.Toner
{
    public partial class TonerReplacementCyclicPredictionModel
    {
        /// <summary>
        /// The common parts of the replacement day prediction.
        /// </summary>
        /// <returns>See <see cref="Calculate(IEnumerable{Tuple{DateTime, ushort}}, IEnumerable{Tuple{DateTime, uint}})"/>.</returns>
        protected override Tuple<DateTime, int, int> GetReplacementDatePrediction()
        {
            // The last reading is the current date, so the yearly model applies only when the
            // whole history spans a year.
            return GetSimulatedReplacementDatePrediction(_tonerHistory.Keys.Last());
        }


        /// <summary>
        /// Predicts the number of days until toner ends using the cyclic regression model.
        /// </summary>
        /// <returns>A <see cref="Tuple{DateTime, Int32, Int32}"/> representing the expected date of reaching zero toner level, the lower and the upper confidence intervals in days.</returns>
        /// <remarks>
        /// This algorithm uses the cyclic pattern of the toner level changes to calculate regression parameters corresponding to weekly, monthly and yearly cyclic frequencies
        /// which will then be combined to simulate and predict the toner level changes in future.
        /// <para>- The estimation starts at the last reading, and will be continued until the sum of the estimated level changes exceed the remaining toner level.</para>
        /// </remarks>
        public override Tuple<DateTime, int, int> Calculate(IEnumerable<Tuple<DateTime, ushort>> tonerHistory, IEnumerable<Tuple<DateTime, uint>> counterHistory)
        {
            // Both histories are cleaned first; ValidateInputs and PreProcess read the filtered
            // _tonerHistory, so the order matters.
            RemoveInvalidOrDuplicateTonerEntries(tonerHistory);
            RemoveInvalidOrDuplicateCounterEntries(counterHistory);

            ValidateInputs();
            PreProcess();

            Tuple<DateTime, int, int> result = GetReplacementDatePrediction();

            // The result is checked after the cyclic or linear choice, so the checks also apply to
            // a linear fallback date.
            CheckPrediction(result);

            return result;
        }
    }
}
