/*
 * Wraps a zip archive opened for creation on the given output stream, adding one compressed entry
 * per Add call. The archive directory is written only when the writer is disposed, so the output
 * is not a complete zip until Dispose runs, and the stream stays open after it.
 */
using System.IO.Compression;
using OBROVIK.Utility.Common.Compression.Abstract;

namespace OBROVIK.Utility.Common.Compression
{
    /// <summary>
    /// Zip writer of <see cref="FrameworkZipService"/>.
    /// </summary>
    internal sealed class FrameworkZipWriter : IZipWriter
    {
        private readonly ZipArchive archive;

        public FrameworkZipWriter(Stream output)
        {
            archive = new ZipArchive(output ?? throw new ArgumentNullException(nameof(output)), ZipArchiveMode.Create, true);
        }

        /// <inheritdoc/>
        public void Add(string entryName, Stream content)
        {
            var entry = archive.CreateEntry(entryName.Replace('\\', '/'), CompressionLevel.Optimal);
            using (var entryStream = entry.Open())
            {
                // A null content creates an empty entry.
                content?.CopyTo(entryStream);
            }
        }

        public void Dispose()
        {
            archive.Dispose();
        }
    }
}
