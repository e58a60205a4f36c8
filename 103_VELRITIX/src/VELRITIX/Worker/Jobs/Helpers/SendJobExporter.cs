/*
 * Configures the generic Exporter for send-job logs. It leaves out printed pages, copies and
 * completed copies but keeps the destination columns, and it passes the user's language to the
 * base constructor.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Jobs.Export;
using OBROVIK.Utility.Common.ImportExport;

namespace VELRITIX.Worker.Jobs.Helpers
{
    public class SendJobExporter : Exporter<ExportJobModel>
    {
        public SendJobExporter(string userLanguage) : base(userLanguage)
        {
        }

        public override List<string> NotExportedColumns => new List<string>
        {
            nameof(ExportJobModel.PrintedPages),
            nameof(ExportJobModel.Copies),
            nameof(ExportJobModel.NumberOfCompletedCopies),
        };
    }
}
