using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;

namespace OBROVIK.Utility.Common.CSV
{
    /// <summary>
    /// CSV files uploaded for an import: kept in the file storage until the import reads them back.
    /// </summary>
    public static class CsvImportFiles
    {
        /// <summary>
        /// Stores the file and gives its first line (the column names) and its storage id; null for
        /// a file that holds no lines, which is not stored.
        /// </summary>
        public static async Task<(IList<string> Header, string FileId)?> Store(IFileStorage storage, IFormFile file)
        {
            byte[] content;
            using (var memory = new MemoryStream())
            {
                await file.CopyToAsync(memory).ConfigureAwait(false);
                content = memory.ToArray();
            }

            var lines = new CsvReader(new MemoryStream(content)).ReadAllLines();
            if (lines.Count == 0)
            {
                return null;
            }

            var stored = await storage.StoreFile(new FileDescriptor
            {
                FileStream = new MemoryStream(content),
                FileType = FileType.CsvImport,
                FriendlyFileName = file.FileName
            }).ConfigureAwait(false);
            return (lines[0], stored.UniqueFileIdentifier);
        }

        /// <summary>
        /// The data lines of a stored file (its first line names the columns).
        /// </summary>
        public static IEnumerable<IList<string>> ReadDataLines(IFileStorage storage, string fileId)
        {
            var file = storage.RetrieveFile(fileId).Result;
            if (file?.FileStream == null)
            {
                throw new ArgumentException("The uploaded file is not found");
            }
            using (var stream = file.FileStream)
            {
                return new CsvReader(stream).ReadAllLines().Skip(1).ToList();
            }
        }
    }
}
