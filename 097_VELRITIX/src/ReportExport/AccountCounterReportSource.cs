using VELRITIX.Utility.DomainModel.Reports;
using System.Collections.Generic;
using VELRITIX.Worker.Export.Helpers.Reports.Generator.Abstract;

namespace ReportExport
{
    /// <summary>
    /// Object which is used to get all the information to export a account counters report
    /// </summary>
    internal class AccountCounterReportSource : SingleReportGenerator<AccountCounterReport>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="deviceIds"></param>
        public AccountCounterReportSource(IEnumerable<string> deviceIds) : base(deviceIds)
        {
            
        }

        /// <summary>
        /// Gets all account counter report entries
        /// </summary>
        /// <param name="deviceIds"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        protected override IEnumerable<AccountCounterReport> GetEntriesFromDb(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters)
        {
            // The ids passed here are device ids, not account ids; the per-account counters are
            // looked up for the chosen devices, and the base class supplies the ids and the data
            // access object.
            return reportsDataAccess.GetAccountCountersReportProperties(deviceIds, parameters);
        }
    }
}
