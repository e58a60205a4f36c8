using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using VELRITIX.AccessDevice.MediaCatalog;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;

namespace VELRITIX.Service.MediaCatalog.Services
{
    /// <summary>
    /// Stores an uploaded media catalog file (media groups or size list) for the import that
    /// follows.
    /// </summary>
    internal static class CatalogUploadStore
    {
        /// <summary>
        /// A reader of the document controller: true when the file at the path is of its kind.
        /// </summary>
        public delegate bool Reader<T>(string path, out List<T> items);

        /// <summary>
        /// The upload is copied to a temporary file whose extension picks the reader. A file the
        /// reader takes and <paramref name="accept"/> accepts is stored under
        /// <paramref name="storedFileName"/>, written as XML first when it is no XML file; its
        /// stored file id is returned. Otherwise <paramref name="notAccepted"/> or, when the XML
        /// could not be written, <paramref name="notWritten"/> is called and the id is null. The
        /// temporary files are removed afterwards.
        /// </summary>
        public static async Task<string> Store<T>(IFileStorage storage, IFormFile file, string extension, string storedFileName,
            Reader<T> read, Func<List<T>, bool> accept, Func<string, List<T>, bool> writeXml, Action notAccepted, Action notWritten)
        {
            string uploadPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            string xmlPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                using (var uploadStream = new FileStream(uploadPath, FileMode.Create, FileAccess.Write))
                {
                    await file.CopyToAsync(uploadStream);
                }

                if (!read(uploadPath, out var items) || items == null || !accept(items))
                {
                    notAccepted();
                    return null;
                }

                string storedPath = uploadPath;
                if (DocumentController.GetFileType(uploadPath) != DocumentController.FileType.XML)
                {
                    if (!writeXml(xmlPath, items))
                    {
                        notWritten();
                        return null;
                    }

                    storedPath = xmlPath;
                }

                using (var storedStream = new FileStream(storedPath, FileMode.Open, FileAccess.Read))
                {
                    StoreFileResult result = await storage.StoreFile(new FileDescriptor
                    {
                        FileStream = storedStream,
                        FileType = FileType.Xml,
                        FriendlyFileName = storedFileName
                    });

                    return result?.UniqueFileIdentifier;
                }
            }
            finally
            {
                File.Delete(uploadPath);
                File.Delete(xmlPath);
            }
        }
    }
}
