/*
 * Defines one operation that turns timestamped toner and counter readings into a replacement
 * prediction.
 */
namespace VELRITIX.Analytics.TonerPrediction.Abstract
{
    using System;
    using System.Collections.Generic;

    public interface IPredictTonerReplacement
    {
        Tuple<DateTime, int, int> Calculate(IEnumerable<Tuple<DateTime, ushort>> tonerHistory, IEnumerable<Tuple<DateTime, uint>> counterHistory);
    }
}
