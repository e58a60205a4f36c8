/*
 * Fetches error report entries for a set of device ids. The constructor passes the ids to the base
 * class, and the override queries them through the inherited data access and turns the results
 * into a list.
 */
using System.Collections.Generic;
using System.Linq;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Reports;
using Microsoft.Extensions.Logging;

namespace ReportExport
{
    internal class ErrorsReportProvider : ReportEntrySourceBase<ErrorsReport>
    {
        public ErrorsReportProvider(IEnumerable<string> deviceIds)
            : base(deviceIds) { }

        protected override IEnumerable<ErrorsReport> GetEntriesFromDb(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters)
        {
            return reportsDataAccess.GetErrorsReportProperties(deviceIds, parameters).ToList();
        }
    }
}
