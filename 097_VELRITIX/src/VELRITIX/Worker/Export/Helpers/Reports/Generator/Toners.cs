namespace VELRITIX.Worker.Export.Helpers.Reports.Generator
{
    using System.Collections.Generic;

    using Utility.DomainModel.Reports;

    using Abstract;

    /// <summary>
    /// Toner report generator. It loads the toner report properties for the given device ids.
    /// </summary>
    internal class Toners : SingleReportGenerator<TonersReport>
    {
        public Toners(IEnumerable<string> deviceIds) : base(deviceIds)
        {
        }

        protected override IEnumerable<TonersReport> GetEntriesFromDb(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters)
        {
            return reportsDataAccess.GetTonersReportProperties(deviceIds, parameters);
        }
    }
}
