/*
 * Serves toner replacement predictions over HTTP. The debug prediction endpoint parses a CSV
 * device history into toner-level, counter and name lists and runs a
 * TonerReplacementCyclicPredictionModel on them. It then copies the model's dates, page count,
 * replacement history, statistics and debug counters into the output through OutputHelper. After
 * that it merges the raw readings, the model's adjusted levels and its two predicted series into
 * one table keyed by date, and renders that table as CSV text for a chart. Any exception raised
 * inside its try block becomes a response whose Result is "Failure". The full prediction endpoint
 * hands its whole input to the model's Predict method and returns the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Users.Enums;
using VELRITIX.Service.TonerReplacementPrediction.Components;
using VELRITIX.Service.TonerReplacementPrediction.Helpers;
using VELRITIX.Utility.DomainModel.TonerReplacementPrediction;
using Microsoft.Extensions.Logging;

namespace VELRITIX.Service.TonerReplacementPrediction.Controllers
{
    /// <summary>
    /// Every action needs an authenticated caller, and the role attribute is given
    /// UserRoles.Administrator, so the whole controller is limited to that role; exceptions that
    /// escape an action go to the unhandled-exception filter typed for this controller.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(TonerReplacementPredictionServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(TonerReplacementPredictionServiceController))]
    [RoleAuthorization(UserRoles.Administrator)]
    public class TonerReplacementPredictionServiceController
    {
        // Instance variables
        private readonly ILogger<TonerReplacementPredictionServiceController> _logger;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="logger">logger</param>
        public TonerReplacementPredictionServiceController(ILogger<TonerReplacementPredictionServiceController> logger)
        {
            // The argument is checked at construction, so a missing logger fails when the
            // controller is created rather than later.
            if (logger == null)
                throw new ArgumentNullException("logger");
            this._logger = logger;
        }

        /// <summary>
        /// Preprocess the input for complete mode operation
        /// </summary>
        /// <param name="tonerColor">The color of the print cartridge</param>
        /// <param name="fullInput">The complete history of the cartridge</param>
        /// <returns>Processed history of the cartridge</returns>
        [HttpPost]
        [Route("preprocess")]
        [Produces(typeof(PreprocessingOutput))]
        [Versions("v0.9")]
        public IActionResult Preprocess([FromQuery] string deviceId, [FromQuery] string tonerColor, [FromBody] FullInput fullInput)
        {
            // Running the model now returns this fully processed data, so there is no more to preprocess!
            return new ObjectResult(new PreprocessingOutput());
        }

        /// <summary>
        /// Debug variant of full-mode prediction: it takes a CSV history rather than FullInput and
        /// returns the model's intermediate data and a CSV visualization alongside the prediction.
        /// </summary>
        [HttpPost]
        [Route("full/predict-debug")]
        [Produces(typeof(PredictionOutputWithDebugInfo))]
        [Versions("v0.9")]
        public IActionResult FullModePredictDebug([FromQuery] string deviceId, [FromQuery] string deviceModel, [FromQuery] string tonerColor, [FromQuery] ushort? tonerLowSetting, [FromBody] DeviceHistoryCsv deviceHistory)
        {
            // The output object is created outside the try, so the catch block can still fill it
            // and return it.
            var predictionOutput = new PredictionOutputWithDebugInfo();
            // Result starts as "Success" and is only overwritten in the catch; fields already
            // filled before a failure stay in the response.
            predictionOutput.Result = "Success";

            // Wrapping the whole computation means that parse errors, model errors and empty
            // histories come back as a normal output marked "Failure" instead of reaching the
            // exception filter.
            try
            {
                IList<Tuple<DateTime, ushort>> tonerHistory;
                IList<Tuple<DateTime, uint>> counterHistory;
                IList<string> nameHistory;

                // The CSV is split into three parallel outputs: timestamped toner levels,
                // timestamped page counters and the toner name history.
                InputHelper.ParseDeviceHistoryCsv(deviceHistory, out tonerHistory, out counterHistory, out nameHistory);

                var model = new TonerReplacementCyclicPredictionModel();
                // When the caller gives no threshold, the low-toner setting falls back to 5; for
                // example, a query without tonerLowSetting runs the model with 5.
                model.TonerLowSetting = tonerLowSetting.HasValue ? tonerLowSetting.Value : (ushort)5;
                            // Calculate must run before any of the model's properties below are
                            // read, because they are only read back after this call; its returned
                            // tuple is used only for the confidence interval.
                            Tuple<DateTime, int, int> timeToLowAndEmpty = model.Calculate(tonerHistory, counterHistory);

                predictionOutput.DateOfEmpty = model.DateOfEmpty;
                predictionOutput.DateOfLow = model.DateOfLow;
                // PagesToEmpty is copied only when the model produced a value; otherwise the
                // output field keeps its default.
                if (model.PagesToEmpty.HasValue) predictionOutput.PagesToEmpty = Convert.ToInt32(model.PagesToEmpty.Value);

                // LastOrDefault yields null when the model found no replacement, and then no last
                // replacement date is reported.
                var lastReplacement = model.TonerReplacementHistoryFromAdjustedInput.LastOrDefault();
                predictionOutput.LastTonerReplacementDate = lastReplacement == null ? (DateTime?)null : lastReplacement.Item4;

                OutputHelper.BuildConfidenceInterval(predictionOutput, timeToLowAndEmpty);

                // The counter history is converted to tuples with a nullable counter because that
                // is the shape this helper takes; the timestamps and values themselves are
                // unchanged.
                OutputHelper.BuildTonerReplacementHistory(
                    predictionOutput,
                    model.AdjustedTonerHistory,
                    counterHistory.Select(t => new Tuple<DateTime, uint?>(t.Item1, (uint?)t.Item2)).ToList(),
                    model.TonerReplacementHistoryFromAdjustedInput,
                    model.TonerNameAndSerialNumberHistory);
                OutputHelper.BuildTonerReplacementStats(predictionOutput);
                OutputHelper.BuildInputSummary(predictionOutput, model.InitialReading, model.LastReading, model.NoiseRatio, model.DataPointDensity, model.MissingDataPoints);
                OutputHelper.BuildDebugInfo(predictionOutput, model.DuplicateTonerEntries, model.DuplicateCounterEntries, model.InvalidTonerEntries, model.InvalidCounterEntries, model.SkippedTonerEntries, model.SkippedCounterEntries);
                // The daily toner-level and page-counter statistics (count, mean, SD, minimum,
                // maximum, median) are passed as separate arguments in that fixed order.
                OutputHelper.BuildDailyChangeStats(predictionOutput, model.DailyTonerLevelChangeCount, model.DailyTonerLevelChangeMean, model.DailyTonerLevelChangeSD, model.DailyTonerLevelChangeMinimum, model.DailyTonerLevelChangeMaximum, model.DailyTonerLevelChangeMedian, model.DailyCounterChangeCount, model.DailyCounterChangeMean, model.DailyCounterChangeSD, model.DailyCounterChangeMinimum, model.DailyCounterChangeMaximum, model.DailyCounterChangeMedian);
                #region Build visualization

                // Build prediction levels
                var linearPredictedLevelsFromLastReading = new Dictionary<DateTime, Tuple<ushort?, ushort?, double?, double?>>();
                // Sorting is used only to find the first and last dates; First throws on an empty
                // history, which the catch turns into a "Failure" result.
                var historyDictionary = tonerHistory.OrderBy(h => h.Item1);
                // Range bounds are truncated to midnight, so every calendar day between them gets
                // a row.
                var firstDate = historyDictionary.First().Item1.Date;
                var lastDate = historyDictionary.Last().Item1.Date;
                // Every day in the range gets an all-null row first, so days without a reading
                // still appear in the CSV; for example, readings on day 1 and day 4 produce rows
                // for days 1, 2, 3 and 4.
                for (var timePoint = firstDate; timePoint <= lastDate; timePoint = timePoint.AddDays(1.0))
                {
                    // The tuple slots match the CSV columns: Item1 input level, Item2
                    // postprocessed level, Item3 prediction from last replacement, Item4
                    // prediction from last reading.
                    linearPredictedLevelsFromLastReading[timePoint] = new Tuple<ushort?, ushort?, double?, double?>(null, null, null, null);
                }
                foreach (var item in tonerHistory)
                {
                    // Rows are keyed by date only, so when several readings fall on one day, the
                    // one that comes last in tonerHistory's order overwrites the others.
                    linearPredictedLevelsFromLastReading[item.Item1.Date] = new Tuple<ushort?, ushort?, double?, double?>(item.Item2, null, null, null);
                }
                // Adjusted levels fill only slot 2; an existing row keeps its other slots, and a
                // date outside the range gets a new row.
                foreach (var item in model.AdjustedTonerHistory)
                {
                    if (linearPredictedLevelsFromLastReading.ContainsKey(item.Key.Date))
                    {
                        linearPredictedLevelsFromLastReading[item.Key.Date] = new Tuple<ushort?, ushort?, double?, double?>(linearPredictedLevelsFromLastReading[item.Key.Date].Item1, item.Value, linearPredictedLevelsFromLastReading[item.Key.Date].Item3, linearPredictedLevelsFromLastReading[item.Key.Date].Item4);
                    }
                    else
                    {
                        linearPredictedLevelsFromLastReading[item.Key.Date] = new Tuple<ushort?, ushort?, double?, double?>(null, item.Value, null, null);
                    }
                }

                // Predicted points are only plotted from the last replacement onward, or from the
                // first reading in list order when there is no replacement.
                var tonerHistoryBeginsAt = lastReplacement == null ? tonerHistory.First().Item1 : lastReplacement.Item4;
                // The model's UsedLinear flag decides whether slot 3 is filled from the linear
                // level changes or from the combined prediction levels.
                if (model.UsedLinear)
                {
                    foreach (var item in model.LinearPredictionLevelChanges)
                    {
                        // A date at midnight is compared with a full timestamp, so a point dated
                        // the same day as a replacement made after midnight is skipped.
                        if (item.Item1.Date >= tonerHistoryBeginsAt)
                        {
                            if (linearPredictedLevelsFromLastReading.ContainsKey(item.Item1.Date))
                            {
                                linearPredictedLevelsFromLastReading[item.Item1.Date] = new Tuple<ushort?, ushort?, double?, double?>(linearPredictedLevelsFromLastReading[item.Item1.Date].Item1, linearPredictedLevelsFromLastReading[item.Item1.Date].Item2, item.Item3, linearPredictedLevelsFromLastReading[item.Item1.Date].Item4);
                            }
                            else
                            {
                                linearPredictedLevelsFromLastReading[item.Item1.Date] = new Tuple<ushort?, ushort?, double?, double?>(null, null, item.Item2, null);
                            }
                        }
                    }
                }
                else
                {
                    // In the combined case, each point's Item2 goes into slot 3 whether or not the
                    // row exists.
                    foreach (var item in model.CombinedPredictionLevel)
                    {
                        if (item.Item1.Date >= tonerHistoryBeginsAt)
                        {
                            if (linearPredictedLevelsFromLastReading.ContainsKey(item.Item1.Date))
                            {
                                linearPredictedLevelsFromLastReading[item.Item1.Date] = new Tuple<ushort?, ushort?, double?, double?>(linearPredictedLevelsFromLastReading[item.Item1.Date].Item1, linearPredictedLevelsFromLastReading[item.Item1.Date].Item2, item.Item2, linearPredictedLevelsFromLastReading[item.Item1.Date].Item4);
                            }
                            else
                            {
                                linearPredictedLevelsFromLastReading[item.Item1.Date] = new Tuple<ushort?, ushort?, double?, double?>(null, null, item.Item2, null);
                            }
                        }
                    }
                }


                // Slot 4 comes from the linear or cyclic forecast, matching the same UsedLinear
                // choice as slot 3.
                if (model.UsedLinear)
                {
                    foreach (var item in model.LinearPredictedLevelsFromLastReading)
                    {
                        // These timestamps are used as keys exactly as given, not truncated to the
                        // date, so a time-of-day part creates a separate row rather than filling
                        // the day's row.
                        var timePoint = item.Item1;
                        if (linearPredictedLevelsFromLastReading.ContainsKey(timePoint))
                        {
                            linearPredictedLevelsFromLastReading[timePoint] = new Tuple<ushort?, ushort?, double?, double?>(linearPredictedLevelsFromLastReading[timePoint].Item1, linearPredictedLevelsFromLastReading[timePoint].Item2, linearPredictedLevelsFromLastReading[timePoint].Item3, item.Item2);
                        }
                        else
                        {
                            linearPredictedLevelsFromLastReading[timePoint] = new Tuple<ushort?, ushort?, double?, double?>(null, null, null, item.Item2);
                        }
                    }
                }
                else
                {
                    foreach (var item in model.CyclicPredictedLevelsFromLastReading)
                    {
                        var timePoint = item.Item1;
                        if (linearPredictedLevelsFromLastReading.ContainsKey(timePoint))
                        {
                            linearPredictedLevelsFromLastReading[timePoint] = new Tuple<ushort?, ushort?, double?, double?>(linearPredictedLevelsFromLastReading[timePoint].Item1, linearPredictedLevelsFromLastReading[timePoint].Item2, linearPredictedLevelsFromLastReading[timePoint].Item3, item.Item2);
                        }
                        else
                        {
                            linearPredictedLevelsFromLastReading[timePoint] = new Tuple<ushort?, ushort?, double?, double?>(null, null, null, item.Item2);
                        }
                    }
                }

                // One header line is followed by one line per table row; null slots format as
                // empty strings, leaving empty cells.
                var csv = new StringBuilder();
                csv.AppendLine("Timestamp,Input,Postprocessed,Prediction From Last Replacement,Prediction From Last Reading");
                foreach (var item in linearPredictedLevelsFromLastReading)
                {
                    // The key is written with DateTime.ToString(), so the timestamp text follows
                    // the current culture.
                    csv.AppendLine(string.Format("{0},{1},{2},{3},{4}", item.Key.ToString(), item.Value.Item1, item.Value.Item2, item.Value.Item3, item.Value.Item4));
                }

                predictionOutput.Visualization = csv.ToString();
                #endregion
                // On success, the model's own message is returned as the response message.
                predictionOutput.Message = model.Message;
            }
            catch (Exception ex)
            {
                // The exception text becomes the message; fields set before the failure remain in
                // the output.
                predictionOutput.Result = "Failure";
                predictionOutput.Message = ex.Message;
            }

            // Success and failure are returned the same way, so callers must check Result rather
            // than the HTTP status.
            return new ObjectResult(predictionOutput);
        }

        /// <summary>
        /// Do complete mode prediction
        /// </summary>
        /// <param name="tonerColor">The color of the print cartridge</param>
        /// <param name="fullInput">The complete history of the cartridge</param>
        /// <returns>Prediction Output</returns>
        [HttpPost]
        [Route("full/predict")]
        [Produces(typeof(PredictionOutput))]
        public IActionResult FullModePredict([FromQuery] string deviceId, [FromQuery] string tonerColor, [FromBody] FullInput fullInput)
        {
            // The model's Predict reads the levels and counters and records the toner name and
            // serial number of each reading, which its output's replacement history carries.
            return new ObjectResult(new TonerReplacementCyclicPredictionModel().Predict(deviceId, tonerColor, fullInput));
        }

        /// <summary>
        /// Initialize incremental mode with a complete input
        /// </summary>
        /// <param name="tonerColor">The color of the print cartridge</param>
        /// <param name="input">The complete history of the cartridge</param>
        /// <returns>Prediction Output</returns>
        [HttpPost]
        [Route("incremental/initialize")]
        [Produces(typeof(PredictionOutput))]
        [Versions("v0.9")]
        public IActionResult IncrementalModeInitialize([FromQuery] string deviceId, [FromQuery] string tonerColor, [FromBody] FullInput input)
        {
            // Note: incremental mode has not been implemented

            return new ObjectResult(new PredictionOutput());
        }

        /// <summary>
        /// Do incremental mode prediction. The initialize method must be called
        /// first to setup the current state of the cartridge
        /// </summary>
        /// <param name="tonerColor">The color of the print cartridge</param>
        /// <param name="incrementalInput">The latest level reading of the cartridge</param>
        /// <returns>Prediction Output</returns>
        [HttpPost]
        [Route("incremental/predict")]
        [Produces(typeof(PredictionOutput))]
        [Versions("v0.9")]
        public IActionResult IncrementalModePredict([FromQuery] string deviceId, [FromQuery] string tonerColor, [FromBody] IncrementalInput incrementalInput)
        {
            // Note: incremental mode has not been implemented

            return new ObjectResult(new PredictionOutput());
        }

        /// <summary>
        /// Clear incremental mode
        /// </summary>
        /// <param name="tonerColor">The color of the print cartridge (optional)</param>
        /// <returns>Boolean</returns>
        [HttpPost]
        [Route("incremental/clear")]
        [Produces(typeof(bool))]
        [Versions("v0.9")]
        public IActionResult IncrementalModeClear([FromQuery] string deviceId, [FromQuery] string tonerColor = "")
        {
            // Note: incremental mode has not been implemented

            return new ObjectResult(true);
        }
    }
}
