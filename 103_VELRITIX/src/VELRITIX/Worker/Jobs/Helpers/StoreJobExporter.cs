/*
 * Configures the generic Exporter for store-job logs with the longest exclusion list: seven
 * properties covering print counts and all destination details.
 */
using VELRITIX.Utility.DomainModel.Jobs.Export;
using System.Collections.Generic;
using OBROVIK.Utility.Common.ImportExport;

namespace VELRITIX.Worker.Jobs.Helpers
{
    public class StoreJobExporter : Exporter<ExportJobModel>
    {
        public StoreJobExporter(string userLanguage) : base(userLanguage)
        {
        }

        /// <summary>
        /// nameof ties each entry to the property name it excludes, and a new list is built on each
        /// read.
        /// </summary>
        public override List<string> NotExportedColumns => new List<string>
        {
            nameof(ExportJobModel.PrintedPages),
            nameof(ExportJobModel.DestinationStatus),
            nameof(ExportJobModel.Copies),
            nameof(ExportJobModel.NumberOfCompletedCopies),
            nameof(ExportJobModel.PortNumber),
            nameof(ExportJobModel.DestinationType),
            nameof(ExportJobModel.DestinationAddress),
        };
    }
}
