/*
 * Reduces a list of doubles to a tuple of minimum, maximum, mean, standard deviation and median,
 * using MathNet. An empty list gives five zeros, and a NaN standard deviation is reported as zero.
 */
using System;
using System.Collections.Generic;
using MathNet.Numerics.Statistics;

namespace VELRITIX.Service.TonerReplacementPrediction.Helpers
{
    public class StatsHelper
    {
        public static Tuple<decimal, decimal, decimal, decimal, decimal> GetStatistics(IList<double> numbers)
        {
            var minimum = Statistics.Minimum(numbers);
            var maximum = Statistics.Maximum(numbers);
            var (mean, standardDeviation) = Statistics.MeanStandardDeviation(numbers);            var median = Statistics.Median(numbers);

            // The MathNet results are computed before this check. For an empty list they are
            // discarded and replaced with zeros.
            if(numbers.Count <= 0)
            {
                return new Tuple<decimal, decimal, decimal, decimal, decimal>(0m, 0m, 0m, 0m, 0m);
            }

            return new Tuple<decimal, decimal, decimal, decimal, decimal>((decimal)minimum, (decimal)maximum, (decimal)mean, double.IsNaN(standardDeviation) ? 0m : (decimal)standardDeviation, (decimal)median);
        }
    }
}
