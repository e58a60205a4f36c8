/*
 * Exports ExportSizeProfileModel rows through the generic Exporter base using the user's language,
 * leaving out the "SizeListId" column.
 */
using OBROVIK.Utility.Common.ImportExport;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
using System.Collections.Generic;

namespace VELRITIX.Worker.MediaCatalog.ImportExportManager.CSV
{
    public class SizeListExporter : Exporter<ExportSizeProfileModel>
    {
        public SizeListExporter(string userLanguage) : base(userLanguage)
        {
        }

        public override List<string> NotExportedColumns { get => new List<string> { "SizeListId" }; }
    }
}
