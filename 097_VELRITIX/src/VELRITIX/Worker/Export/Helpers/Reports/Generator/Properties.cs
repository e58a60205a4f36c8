/*
 * Produces the device properties report as a single report, fetching its rows from the data access
 * layer with no further processing.
 */
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Worker.Export.Helpers.Reports.Generator.Abstract;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;

namespace VELRITIX.Worker.Export.Helpers.Reports.Generator
{
    internal class Properties : SingleReportGenerator<PropertiesReport>
    {
        private static Lazy<ILocalizer> lazyLocalizer = IoC.Instance().GetLazy<ILocalizer>();

        public Properties(IEnumerable<string> deviceIds) : base(deviceIds)
        {
        }

        protected override IEnumerable<PropertiesReport> GetEntriesFromDb(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters)
        {
           // The device ids and parameters, including any date range, are passed through
           // unchanged.
           return reportsDataAccess.GetDevicePropertiesReportProperties(deviceIds, parameters);
        }

    }
}
