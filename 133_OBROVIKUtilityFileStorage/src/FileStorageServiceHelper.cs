using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.FileStorage
{
    /// <summary>
    /// Short ways to save to and read from the <see cref="IFileStorage"/> of the IoC container.
    /// </summary>
    public static class FileStorageServiceHelper
    {
        private static IFileStorage Storage => IoC.Instance().Get<IFileStorage>();

        /// <summary>
        /// Stores an uploaded file under its own name; returns the file identifier.
        /// </summary>
        public static async Task<string> SaveAsync(IFormFile file, FileType fileType)
        {
            using (var stream = file.OpenReadStream())
            {
                return await SaveAsync(stream, file.FileName, fileType).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Stores the stream under the file name; returns the file identifier.
        /// </summary>
        public static async Task<string> SaveAsync(Stream stream, string fileName, FileType fileType)
        {
            var result = await Storage.StoreFile(new FileDescriptor { FileStream = stream, FileType = fileType, FriendlyFileName = fileName }).ConfigureAwait(false);
            return result?.UniqueFileIdentifier;
        }

        /// <summary>
        /// Stores the stream under the file name: under a new identifier when
        /// <paramref name="newFile"/> is true, else under the identifier <paramref name="newName"/>.
        /// Returns the file identifier.
        /// </summary>
        public static async Task<string> SaveAsync(Stream stream, string fileName, FileType fileType, bool newFile, string newName)
        {
            var descriptor = new FileDescriptor { FileStream = stream, FileType = fileType, FriendlyFileName = fileName };
            var storage = Storage;
            StoreFileResult result;
            if (!newFile && !string.IsNullOrEmpty(newName) && storage is FileStorage localStorage)
            {
                result = await localStorage.StoreFileAs(descriptor, newName).ConfigureAwait(false);
            }
            else
            {
                result = await storage.StoreFile(descriptor).ConfigureAwait(false);
            }

            return result?.UniqueFileIdentifier;
        }

        /// <summary>
        /// Reads the whole stored file; null when no file has the identifier.
        /// </summary>
        /// <summary>
        /// The stored file's content and its content type (from the extension of its file name;
        /// application/octet-stream when the name tells none). Fails when no such file is stored.
        /// </summary>
        public static async Task<Tuple<Stream, string>> Download(this IFileStorage storage, string uniqueFileId)
        {
            var entry = await storage.RetrieveFile(uniqueFileId).ConfigureAwait(false);
            if (entry?.FileStream == null)
            {
                throw new FileNotFoundException($"No stored file '{uniqueFileId}'.");
            }

            if (!new Microsoft.AspNetCore.StaticFiles.FileExtensionContentTypeProvider().TryGetContentType(entry.FriendlyFileName ?? string.Empty, out var contentType))
            {
                contentType = "application/octet-stream";
            }

            return Tuple.Create(entry.FileStream, contentType);
        }

        public static async Task<byte[]> ReadBinaryAsync(string uniqueFileId)
        {
            var entry = await Storage.RetrieveFile(uniqueFileId).ConfigureAwait(false);
            if (entry?.FileStream == null)
            {
                return null;
            }

            using (var stream = entry.FileStream)
            using (var memory = new MemoryStream())
            {
                await stream.CopyToAsync(memory).ConfigureAwait(false);
                return memory.ToArray();
            }
        }
    }
}
