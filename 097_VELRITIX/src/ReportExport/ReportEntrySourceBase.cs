/*
 * Generates a single-file report. It loads entries of one type for the device list, writes them
 * through a writer chosen by file format, and returns that writer's bytes, formatted for the
 * request's locale.
 */
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Worker.Export.Helpers.Reports.Generator.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;
using System.Collections.Generic;
using System.Linq;

namespace ReportExport
{
    internal abstract class ReportEntrySourceBase<TEntry> : DataSource<IEnumerable<TEntry>>, IReportGenerator where TEntry : class
    {
        #region Constructor(s)

        public ReportEntrySourceBase(IEnumerable<string> deviceIds) : base(deviceIds)
        {
        }
        #endregion Constructor(s)

        #region DataSource

        public virtual byte[] Generate(GenerateParameters parameters)
        {
            //<Get entries from db>
            IEnumerable<TEntry> entries = new List<TEntry>();
            // With no devices the database is not queried, and an empty list is still passed to
            // the writer.
            if (deviceIds.Any())
            {
                entries = GetEntriesFromDb(deviceIds, parameters.Database);
            }

            //<Handler>
            IExportWriter handler = WriterFactory.Create(parameters.Format);
            //<Entries>
            handler.Write(entries);
            //<Run>
            FormatColumnParameters ramParameters = new(parameters.Locale);
            // Column formatting uses parameters built from the requested locale only.
            return handler.ToBytes(ramParameters);
        }

        public string GetMimeType(ReportFileFormat format)
        {
            // The MIME value is simply the format's enum name, for example "CSV".
            return format.ToString();
        }

        #endregion DataSource
    }
}
