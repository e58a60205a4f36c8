using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder;
using OBROVIK.Utility.Common.ImportExport.Models;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Worker.Export.Helpers.Reports.Generator.Abstract
{
    /// <summary>
    /// Base for single-file reports: the entries read from the database are written as one table
    /// in the requested format.
    /// </summary>
    internal abstract class SingleReportGenerator<TEntry> : IReportGenerator
    {
        private readonly Lazy<IReportsDataAccess> lazyReportsDataAccess = IoC.Instance().GetLazy<IReportsDataAccess>();

        protected readonly IEnumerable<string> deviceIds;

        protected SingleReportGenerator(IEnumerable<string> deviceIds)
        {
            this.deviceIds = deviceIds ?? Enumerable.Empty<string>();
        }

        protected IReportsDataAccess reportsDataAccess => lazyReportsDataAccess.Value;

        protected abstract IEnumerable<TEntry> GetEntriesFromDb(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters);

        public byte[] GenerateReport(GenerateParameters parameters)
        {
            // With no devices the database is not queried and the report holds only its headers.
            IEnumerable<TEntry> entries = deviceIds.Any()
                ? GetEntriesFromDb(deviceIds, parameters.Database)
                : new List<TEntry>();

            var formatCreator = FormatFactory.CreateFormatCreator(parameters.Format);
            formatCreator.AddEntries(entries);
            return formatCreator.CreateReport(new FormatColumnParameters(parameters.Locale));
        }

        public string GetFileFormat(ReportFileFormat format)
        {
            return format.ToString();
        }
    }
}
