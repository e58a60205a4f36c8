using VELRITIX.Utility.DomainModel.Reports;
using System.Collections.Generic;

namespace ReportExport
{
    /// <summary>
    /// Object which is used to get all the information to export a counter report
    /// </summary>
    internal class CounterReportSource : ReportEntrySourceBase<CounterReport>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="deviceIds"></param>
        public CounterReportSource(IEnumerable<string> deviceIds) : base(deviceIds)
        {
            
        }

        /// <summary>
        /// Gets counter report entries
        /// </summary>
        /// <param name="deviceIds"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        protected override IEnumerable<CounterReport> GetEntriesFromDb(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters)
        {
            // Per-device page counters are read for the device ids handed to the base constructor;
            // the same ids and parameters are passed straight through unchanged.
            return reportsDataAccess.GetCountersReportProperties(deviceIds, parameters);
        }
    }
}
