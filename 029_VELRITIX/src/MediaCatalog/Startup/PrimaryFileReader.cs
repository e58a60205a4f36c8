using System.Threading.Tasks;
using VELRITIX.Service.MediaCatalog.Services;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Http;

namespace MediaCatalog.Startup
{
    /// <summary>
    /// First reader the catalog importer tries on an uploaded file: the media group export.
    /// </summary>
    internal sealed class PrimaryFileReader
    {
        private readonly MediaGroupImporter importer;

        public PrimaryFileReader(ILogger<MediaCatalogService> logger)
        {
            importer = new MediaGroupImporter(logger);
        }

        /// <summary>
        /// Reads an XML file as media groups. Returns null, not a task, when the file holds no
        /// media group, so the caller can go on to the size list reader; otherwise the finished
        /// task with the stored file id.
        /// </summary>
        public Task<string> GetMediaCatalogImportGroupAsync(IFormFile file)
        {
            return Found(importer.ProcessMediaGroupXmlFile(file));
        }

        /// <summary>
        /// Same as GetMediaCatalogImportGroupAsync for a CSV file.
        /// </summary>
        public Task<string> GetMediaCatalogImportGroupCsvAsync(IFormFile file)
        {
            return Found(importer.ProcessMediaGroupCsvFile(file));
        }

        private static Task<string> Found(Task<string> fileId)
        {
            return fileId.Result == null ? null : fileId;
        }
    }
}
