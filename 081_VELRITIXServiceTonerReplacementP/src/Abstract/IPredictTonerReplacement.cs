/*
 * Declares a toner-replacement prediction contract: Calculate reduces timestamped toner-level and
 * counter readings to a date and two integers, and the FullInput that BuildFullInput assembles is
 * the input Predict and PredictLite consume.
 */
using System;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.TonerReplacementPrediction;

namespace VELRITIX.Service.TonerReplacementPrediction.Abstract;

public interface IPredictTonerReplacement
{
    Tuple<DateTime, int, int> Calculate(IEnumerable<Tuple<DateTime, ushort>> tonerHistory,
        IEnumerable<Tuple<DateTime, uint>> counterHistory);
    
    FullInput BuildFullInput(
        string deviceModel,
        ushort? tonerLowSetting,
        List<TonerMetrics> tonerHistory,
        List<DeviceMetrics> deviceHistory);

    PredictionOutput Predict(
        string deviceId,
        string tonerColor,
        FullInput fullInput);

    PredictionOutputLite PredictLite(
        string deviceId,
        string tonerColor,
        FullInput fullInput);

    /// <summary>
    /// Unlike Predict, takes the device history as one CSV string, with the model and low setting
    /// passed directly, rather than as a prebuilt FullInput.
    /// </summary>
    PredictionOutputWithDebugInfo PredictDebug(
        string deviceId,
        string deviceModel,
        string tonerColor,
        ushort? tonerLowSetting,
        string deviceHistoryCsv);

    Utility.DomainModel.TonerReplacementPrediction.Statistics
        CalculateStatsOfDaysBetweenReplacements(List<TonerReplacementMetrics> tonerReplacementHistoryAll);
}
