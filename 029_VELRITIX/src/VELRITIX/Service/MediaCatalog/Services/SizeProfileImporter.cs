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
    /// Takes uploaded size list files (XML or CSV) and converts device size profiles into the
    /// items kept in the database. An accepted upload is stored as XML under the name
    /// "SizeProfile.xml", the name the export and the catalog import look for; a CSV upload is
    /// rewritten as XML first. A file that is no size list gives a null file id.
    /// </summary>
    internal sealed class SizeProfileImporter
    {
        private const string StoredFileName = "SizeProfile.xml";

        private readonly ILogger<MediaCatalogService> _logger;

        private readonly Lazy<IFileStorage> _fileStorageLazy = IoC.Instance().GetLazy<IFileStorage>();

        private IFileStorage FileStorage => _fileStorageLazy.Value;

        /// <summary>
        /// The logger may be null (the catalog importer passes none); nothing is logged then.
        /// </summary>
        public SizeProfileImporter(ILogger<MediaCatalogService> logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Reads an XML size list file; returns the stored file id, or null when the file is no
        /// size list.
        /// </summary>
        public Task<string> ProcessSizeListXmlFile(IFormFile file)
        {
            return ProcessSizeListFile(file, ".xml");
        }

        /// <summary>
        /// Reads a CSV size list file (header with Size_list, Dimension_x, Dimension_y and
        /// Dimension_unit) and stores it as XML; returns the stored file id, or null when the file
        /// is no size list.
        /// </summary>
        public Task<string> ProcessSizeListCsvFile(IFormFile file)
        {
            return ProcessSizeListFile(file, ".csv");
        }

        /// <summary>
        /// One item per device size profile, in the same order, with the dimensions and their
        /// supported flags as text, as the size profile refresh stores them.
        /// </summary>
        public List<SizeProfileItem> GetSizeProfileList(List<SizeProfileObj> sizeProfileList)
        {
            return DeviceMediaCatalog.RefreshSizeProfilesOperation.GenerateSizeProfileList(sizeProfileList) ?? new List<SizeProfileItem>();
        }

        /// <summary>
        /// The size list readers accept only files whose every entry has the size list fields.
        /// </summary>
        private Task<string> ProcessSizeListFile(IFormFile file, string extension)
        {
            return CatalogUploadStore.Store<SizeProfileObj>(FileStorage, file, extension, StoredFileName,
                DocumentController.DeserializeSizeProfileFile,
                sizeProfileList => sizeProfileList.Any(),
                (xmlPath, sizeProfileList) => DocumentController.SizeProfileStoreToFile(DocumentController.FileType.XML, xmlPath, sizeProfileList),
                () => _logger?.LogInformation($"File '{file.FileName}' is no size list."),
                () => _logger?.LogError($"Size list file '{file.FileName}' could not be written as XML."));
        }
    }
}
