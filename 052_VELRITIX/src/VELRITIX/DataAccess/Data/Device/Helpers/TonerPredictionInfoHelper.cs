/*
 * Turns one toner reading into a prediction record for each of eight toner slots and sorts each
 * record as changed or unchanged against the predictions stored earlier. The constructor takes the
 * stored predictions. GetNewDeviceTonerPredictionInfos builds one record per slot from the
 * matching Toners properties and hands each to AddNewTonerToResult. That method looks up the
 * stored record of the same color and compares the two. Each slot therefore ends up in exactly one
 * of the result's two lists: NewPrediction, stamped with the current UTC time, or OldToners,
 * holding the stored object.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.TonerReplacementPrediction.Enum;

namespace VELRITIX.DataAccess.Data.Device.Helpers
{
    internal class TonerPredictionInfoHelper
    {
        /// <summary>
        /// Stored predictions to compare against. This must not be null, because
        /// AddNewTonerToResult runs FirstOrDefault on it for every slot.
        /// </summary>
        private List<DeviceTonerPrediction> oldToners;

        internal TonerPredictionInfoHelper(List<DeviceTonerPrediction> oldToners)
        {
            this.oldToners = oldToners;
        }

        /// <summary>
        /// Calls AddNewTonerToResult once per slot in a fixed order: Black, Cyan, Yellow, Magenta,
        /// then the four "2" slots. For example, if the stored list has a Black record equal to the
        /// new one and has no Cyan record, Black lands in OldToners and Cyan lands in
        /// NewPrediction.
        /// </summary>
        internal DeviceTonerPredictionCompareResult GetNewDeviceTonerPredictionInfos(Toners toners)
        {
            var result = new DeviceTonerPredictionCompareResult();

            AddNewTonerToResult(result, new DeviceTonerPrediction
            {
                TonerColor = TonerColor.Black,
                TonerLevel = toners.Black,
                DateOfEmpty = toners.BlackExchangePredictedDate,
                DateOfLow = toners.BlackDateOfLow,
                PagesToEmpty = toners.BlackPagesToEmpty
            });

            AddNewTonerToResult(result, new DeviceTonerPrediction
            {
                TonerColor = TonerColor.Cyan,
                TonerLevel = toners.Cyan,
                DateOfEmpty = toners.CyanExchangePredictedDate,
                DateOfLow = toners.CyanDateOfLow,
                PagesToEmpty = toners.CyanPagesToEmpty
            });

            AddNewTonerToResult(result, new DeviceTonerPrediction
            {
                TonerColor = TonerColor.Yellow,
                TonerLevel = toners.Yellow,
                DateOfEmpty = toners.YellowExchangePredictedDate,
                DateOfLow = toners.YellowDateOfLow,
                PagesToEmpty = toners.YellowPagesToEmpty
            });

            AddNewTonerToResult(result, new DeviceTonerPrediction
            {
                TonerColor = TonerColor.Magenta,
                TonerLevel = toners.Magenta,
                DateOfEmpty = toners.MagentaExchangePredictedDate,
                DateOfLow = toners.MagentaDateOfLow,
                PagesToEmpty = toners.MagentaPagesToEmpty
            });

            AddNewTonerToResult(result, new DeviceTonerPrediction
            {
                TonerColor = TonerColor.Black2,
                TonerLevel = toners.Black2,
                DateOfEmpty = toners.Black2ExchangePredictedDate,
                DateOfLow = toners.Black2DateOfLow,
                PagesToEmpty = toners.Black2PagesToEmpty
            });

            AddNewTonerToResult(result, new DeviceTonerPrediction
            {
                TonerColor = TonerColor.Cyan2,
                TonerLevel = toners.Cyan2,
                DateOfEmpty = toners.Cyan2ExchangePredictedDate,
                DateOfLow = toners.Cyan2DateOfLow,
                PagesToEmpty = toners.Cyan2PagesToEmpty
            });

            AddNewTonerToResult(result, new DeviceTonerPrediction
            {
                TonerColor = TonerColor.Yellow2,
                TonerLevel = toners.Yellow2,
                DateOfEmpty = toners.Yellow2ExchangePredictedDate,
                DateOfLow = toners.Yellow2DateOfLow,
                PagesToEmpty = toners.Yellow2PagesToEmpty
            });

            AddNewTonerToResult(result, new DeviceTonerPrediction
            {
                TonerColor = TonerColor.Magenta2,
                TonerLevel = toners.Magenta2,
                DateOfEmpty = toners.Magenta2ExchangePredictedDate,
                DateOfLow = toners.Magenta2DateOfLow,
                PagesToEmpty = toners.Magenta2PagesToEmpty
            });

            return result;
        }

        /// <summary>
        /// Adds the new model or its stored counterpart to the result, never both, so the two lists
        /// together always hold one entry per call.
        /// </summary>
        private void AddNewTonerToResult(DeviceTonerPredictionCompareResult result, DeviceTonerPrediction newTonerModel)
        {
            // Takes the first stored record of the same color, so if the stored list has two
            // records for one color, only the first is compared.
            var found = oldToners.FirstOrDefault(old => old.TonerColor == newTonerModel.TonerColor);
            // A color with no stored record counts as new. Otherwise the decision depends on
            // DeviceTonerPrediction.Equals. AddedTime is still unset on the new model at this
            // point, so its value cannot affect the comparison.
            if (found == null || !found.Equals(newTonerModel))
            {
                // Only new or changed records get a timestamp. Unchanged slots keep the stored
                // object and its earlier AddedTime.
                newTonerModel.AddedTime = DateTime.UtcNow;
                result.NewPrediction.Add(newTonerModel);
            }
            else
                result.OldToners.Add(found);
        }
    }
}
