using System.IO;
using System.IO.Compression;
using System.Text;

namespace VELRITIX.UnitTests.ImportMINEZO
{
    /// <summary>
    /// Builds the zip archives the import tests upload.
    /// </summary>
    public static class ImportMinezoZipFileHelper
    {
        /// <summary>
        /// A readable stream, at its start, of a zip archive holding one entry named
        /// <paramref name="entryName"/> with a line of text in it.
        /// </summary>
        public static Stream GetZipFileStreamWithContent(string entryName)
        {
            var stream = new MemoryStream();
            using (var archive = new ZipArchive(stream, ZipArchiveMode.Create, leaveOpen: true))
            {
                var entry = archive.CreateEntry(entryName);
                using var writer = new StreamWriter(entry.Open(), Encoding.UTF8);
                writer.WriteLine("-- test content");
            }

            stream.Position = 0;
            return stream;
        }
    }
}
