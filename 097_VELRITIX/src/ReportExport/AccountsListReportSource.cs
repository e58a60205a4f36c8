using VELRITIX.Utility.DomainModel.Reports;
using System.Collections.Generic;
using VELRITIX.Worker.Export.Helpers.Reports.Generator.Abstract;

namespace ReportExport
{
    /// <summary>
    /// Object which is used to get all the information to export a account list report
    /// </summary>
    internal class AccountsListReportSource : SingleReportGenerator<AccountsListReport>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="accountIds"></param>
        public AccountsListReportSource(IEnumerable<string> accountIds) : base(accountIds)
        {
            
        }

        /// <summary>
        /// Gets an account list report entry
        /// </summary>
        /// <param name="accountIds"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        protected override IEnumerable<AccountsListReport> GetEntriesFromDb(IEnumerable<string> accountIds, GetEntriesFromDatabaseParameters parameters)
        {
            // Unlike the counter sources, this source is keyed by account ids; passing device ids
            // here would select by the wrong key. The base class supplies the ids and the data
            // access object.
            return reportsDataAccess.GetAccountsListReportProperties(accountIds, parameters);
        }
    }
}
