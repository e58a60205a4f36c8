/*
 * Supplies toner report rows for the requested devices to the SingleReportGenerator base class,
 * reading them through reportsDataAccess.
 */
using VELRITIX.Utility.DomainModel.Reports;
using System.Collections.Generic;
using VELRITIX.Worker.Export.Helpers.Reports.Generator.Abstract;

namespace ReportExport
{
    internal class TonersDataSource : SingleReportGenerator<TonersReport>
    {
        #region Constructor(s)
        public TonersDataSource(IEnumerable<string> deviceIds) : base(deviceIds) { }
        #endregion Constructor(s)

        #region DataSource

        /// <summary>
        /// The device ids and database parameters are passed through unchanged; the data access
        /// call builds the rows.
        /// </summary>
        protected override IEnumerable<TonersReport> GetEntriesFromDb(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters)
        {
            return reportsDataAccess.GetTonersReportProperties(deviceIds, parameters);
        }

        #endregion DataSource

    }
}
