/*
 * Supplies device property rows for the requested devices, read through reportsDataAccess, to the
 * shared single-file generation of ReportEntrySourceBase.
 */
using VELRITIX.Utility.DomainModel.Reports;
using System.Collections.Generic;

namespace ReportExport
{
    internal class PropertiesDataSource : ReportEntrySourceBase<PropertiesReport>
    {
        #region Constructor(s)

        public PropertiesDataSource(IEnumerable<string> deviceIds) : base(deviceIds)
        {
        }
        #endregion Constructor(s)

        #region DataSource

        /// <summary>
        /// Called by the base Generate only when the device list is not empty; ids and filters pass
        /// through unchanged.
        /// </summary>
        protected override IEnumerable<PropertiesReport> GetEntriesFromDb(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters)
        {
            return reportsDataAccess.GetDevicePropertiesReportProperties(deviceIds, parameters);
        }

        #endregion DataSource
    }
}
