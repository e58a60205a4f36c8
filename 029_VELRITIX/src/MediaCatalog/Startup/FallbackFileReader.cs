using System.Threading.Tasks;
using VELRITIX.Service.MediaCatalog.Services;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Http;

namespace MediaCatalog.Startup
{
    /// <summary>
    /// Reader the catalog importer falls back on when an uploaded file holds no media group: the
    /// size list export.
    /// </summary>
    internal sealed class FallbackFileReader
    {
        private readonly SizeProfileImporter importer;

        public FallbackFileReader(ILogger<MediaCatalogService> logger)
        {
            importer = new SizeProfileImporter(logger);
        }

        /// <summary>
        /// Reads an XML file as a size list. Returns null, not a task, when the file is no size
        /// list; otherwise the finished task with the stored file id.
        /// </summary>
        public Task<string> GetMediaCatalogSizeListImportAsync(IFormFile file)
        {
            return Found(importer.ProcessSizeListXmlFile(file));
        }

        /// <summary>
        /// Same as GetMediaCatalogSizeListImportAsync for a CSV file.
        /// </summary>
        public Task<string> GetMediaCatalogSizeListImportCsvAsync(IFormFile file)
        {
            return Found(importer.ProcessSizeListCsvFile(file));
        }

        private static Task<string> Found(Task<string> fileId)
        {
            return fileId.Result == null ? null : fileId;
        }
    }
}
