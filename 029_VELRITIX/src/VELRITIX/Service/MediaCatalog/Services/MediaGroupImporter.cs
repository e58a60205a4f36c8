using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.MediaCatalog;
using VELRITIX.Utility.DomainModel.MediaCatalog;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.MediaCatalog.Services
{
    /// <summary>
    /// Takes uploaded media group files (XML or CSV) and converts device media groups into the
    /// items kept in the database. An accepted upload is stored as XML under the name
    /// "MediaGroup.xml", the name the export and the catalog import look for; a CSV upload is
    /// rewritten as XML first. A file that holds no media group gives a null file id.
    /// </summary>
    internal sealed class MediaGroupImporter
    {
        private const string StoredFileName = "MediaGroup.xml";

        private readonly ILogger<MediaCatalogService> _logger;

        private readonly Lazy<IFileStorage> _fileStorageLazy = IoC.Instance().GetLazy<IFileStorage>();

        private IFileStorage FileStorage => _fileStorageLazy.Value;

        /// <summary>
        /// The logger may be null (the catalog importer passes none); nothing is logged then.
        /// </summary>
        public MediaGroupImporter(ILogger<MediaCatalogService> logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Reads an XML media group file; returns the stored file id, or null when the file holds
        /// no media group.
        /// </summary>
        public Task<string> ProcessMediaGroupXmlFile(IFormFile file)
        {
            return ProcessMediaGroupFile(file, ".xml");
        }

        /// <summary>
        /// Reads a CSV media group file (the layout the CSV writer of the media catalog writes)
        /// and stores it as XML; returns the stored file id, or null when it holds no media group.
        /// </summary>
        public Task<string> ProcessMediaGroupCsvFile(IFormFile file)
        {
            return ProcessMediaGroupFile(file, ".csv");
        }

        /// <summary>
        /// One item per device media group, in the same order, mapped by the media group update
        /// (104) for the database.
        /// </summary>
        public List<MediaGroupItem> GetMediaGroupList(List<MediaGroupObj> mediaGroupList)
        {
            return DeviceMediaCatalog.MediaGroupUpdater.ConvertMediaGroupObjToMediaGroupItemForDb(mediaGroupList) ?? new List<MediaGroupItem>();
        }

        /// <summary>
        /// It counts as a media group file when the reader accepts it and at least one group has
        /// an id (a size list read as media groups gives groups without id).
        /// </summary>
        private Task<string> ProcessMediaGroupFile(IFormFile file, string extension)
        {
            return CatalogUploadStore.Store<MediaGroupObj>(FileStorage, file, extension, StoredFileName,
                DocumentController.DeserializeMediaGroupFile,
                mediaGroupList => mediaGroupList.Any(m => !string.IsNullOrEmpty(m.MediaGroupId)),
                (xmlPath, mediaGroupList) => DocumentController.MediaProfileStoreToFile(DocumentController.FileType.XML, xmlPath, mediaGroupList),
                () => _logger?.LogInformation($"File '{file.FileName}' holds no media group."),
                () => _logger?.LogError($"Media group file '{file.FileName}' could not be written as XML."));
        }
    }
}
