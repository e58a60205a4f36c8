/*
 * Exports ExportMediaGroupModel rows through the generic Exporter base using the user's language,
 * leaving out the "MediaGroupId" column.
 */
using OBROVIK.Utility.Common.ImportExport;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
using System.Collections.Generic;

namespace VELRITIX.Worker.MediaCatalog.ImportExportManager.CSV
{
    public class MediaGroupExporter : Exporter<ExportMediaGroupModel>
    {
        public MediaGroupExporter(string userLanguage) : base(userLanguage)
        {
        }

        public override List<string> NotExportedColumns { get => new List<string> { "MediaGroupId" }; }
    }
}
