/*
 * Single-report generator for counter reports: the device IDs go to the base constructor, and
 * GetEntriesFromDb passes them and the query parameters unchanged to GetCountersReportProperties.
 */
namespace VELRITIX.Worker.Export.Helpers.Reports.Generator
{
    using System.Collections.Generic;

    using Utility.DomainModel.Reports;

    using Abstract;

    internal class Counters : SingleReportGenerator<CounterReport>
    {
        public Counters(IEnumerable<string> deviceIds) : base(deviceIds)
        {
        }

        protected override IEnumerable<CounterReport> GetEntriesFromDb(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters)
        {
            return reportsDataAccess.GetCountersReportProperties(deviceIds, parameters);
        }
    }
}
