/*
 * Turns GeneralOutOfServiceReason values into localization keys for report cells, and shares one
 * lazily built instance.
 */
using OBROVIK.Utility.Common.ImportExport.ColumnFormater;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.FeatureSupport;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using System;

namespace ReportExport
{
    class GeneralOutOfServiceReasonFormater : EnumFormater<GeneralOutOfServiceReason>
    {
        /// <summary>
        /// ExecutionAndPublication makes sure concurrent first accesses build only one instance.
        /// </summary>
        private static Lazy<GeneralOutOfServiceReasonFormater> instance = new Lazy<GeneralOutOfServiceReasonFormater>(() => new GeneralOutOfServiceReasonFormater(), System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);

        public static GeneralOutOfServiceReasonFormater Instance => instance.Value;

        protected override string GetLocalizationKey(GeneralOutOfServiceReason value)
        {
            // A member named Abc yields RPT_CELL_OUTOFOPERATIONERROR_ABC; the invariant culture
            // keeps the key the same whatever the server locale is.
            return "RPT_CELL_OUTOFOPERATIONERROR_" + value.ToString().ToUpperInvariant();
        }
    }
}
