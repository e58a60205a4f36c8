/*
 * Configures the generic Exporter for print-job logs by naming the destination type and address as
 * the ExportJobModel properties left out, and by passing the user's language to the base.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Jobs.Export;
using OBROVIK.Utility.Common.ImportExport;

namespace VELRITIX.Worker.Jobs.Helpers
{
    public class PrinJobExporter : Exporter<ExportJobModel>
    {
        public PrinJobExporter(string userLanguage) : base (userLanguage)
        {
        }

        public override List<string> NotExportedColumns => new List<string>
        {
            nameof(ExportJobModel.DestinationType),
            nameof(ExportJobModel.DestinationAddress),
        };
    }
}
