/*
 * Reads and writes zip archives with System.IO.Compression. Every read opens the stream from its
 * start when it can seek and leaves it open. Folder entries are skipped, and entry names are
 * compared with forward slashes. Extract returns entries in memory, filtered by extension and
 * folder, while ExtractToFileSystem writes them below a target folder and refuses any entry whose
 * path leads outside it.
 */
using System.IO.Compression;
using OBROVIK.Utility.Common.Compression.Abstract;

namespace OBROVIK.Utility.Common.Compression
{
    /// <summary>
    /// Zip archives with System.IO.Compression. The given streams are read from the start (when
    /// seekable) and are left open.
    /// </summary>
    public class FrameworkZipService : IZipService
    {
        /// <inheritdoc/>
        public IZipWriter CreateZipWriter(Stream output)
        {
            return new FrameworkZipWriter(output);
        }

        /// <inheritdoc/>
        public Dictionary<string, MemoryStream> Extract(Stream zip, string extension = null, string folder = null)
        {
            // Keys are the entry names as stored in the archive, not normalized; the caller owns
            // the returned streams.
            var result = new Dictionary<string, MemoryStream>();
            using (var archive = OpenRead(zip))
            {
                var prefix = NormalizeFolder(folder);
                foreach (var entry in FileEntries(archive))
                {
                    var name = entry.FullName.Replace('\\', '/');
                    // Extensions match as a case-insensitive suffix, so ".xml" also takes
                    // "A/B.XML".
                    if (!string.IsNullOrEmpty(extension) && !name.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    // The folder filter matches the normalized prefix, for example "reports/",
                    // ignoring case.
                    if (prefix != null && !name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    var content = new MemoryStream();
                    using (var entryStream = entry.Open())
                    {
                        entryStream.CopyTo(content);
                    }

                    // Each stream is rewound so callers read it from the start.
                    content.Position = 0;
                    result[entry.FullName] = content;
                }
            }

            return result;
        }

        /// <inheritdoc/>
        public void ExtractToFileSystem(Stream zip, string targetFolder, string subFolder = null)
        {
            var root = Path.GetFullPath(targetFolder);
            // Appending the separator keeps a root such as C:\out from accepting C:\outside\x in
            // the check below.
            var rootWithSeparator = root.EndsWith(Path.DirectorySeparatorChar) ? root : root + Path.DirectorySeparatorChar;
            var prefix = NormalizeFolder(subFolder);

            using (var archive = OpenRead(zip))
            {
                foreach (var entry in FileEntries(archive))
                {
                    var name = entry.FullName.Replace('\\', '/');
                    if (prefix != null)
                    {
                        if (!name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }

                        // The folder prefix is stripped, so with subFolder "data" the entry
                        // "data/a/b.txt" is written as a/b.txt under the target.
                        name = name.Substring(prefix.Length);
                    }

                    var target = Path.GetFullPath(Path.Combine(root, name.Replace('/', Path.DirectorySeparatorChar)));
                    // An entry such as "../x" resolves outside the root and throws; entries
                    // extracted before it stay on disk.
                    if (!target.StartsWith(rootWithSeparator, StringComparison.Ordinal))
                    {
                        throw new InvalidDataException($"Zip entry '{entry.FullName}' lies outside the target folder.");
                    }

                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    // Existing files are overwritten.
                    entry.ExtractToFile(target, true);
                }
            }
        }

        /// <inheritdoc/>
        public IEnumerable<string> GetFileNames(Stream zip)
        {
            using (var archive = OpenRead(zip))
            {
                // ToList runs the query before the archive is disposed; a lazy sequence would be
                // read from a closed archive.
                return FileEntries(archive).Select(e => e.FullName).ToList();
            }
        }

        private static ZipArchive OpenRead(Stream zip)
        {
            if (zip == null)
            {
                throw new ArgumentNullException(nameof(zip));
            }

            // A stream that cannot seek is read from its current position.
            if (zip.CanSeek)
            {
                zip.Position = 0;
            }

            return new ZipArchive(zip, ZipArchiveMode.Read, true);
        }

        private static IEnumerable<ZipArchiveEntry> FileEntries(ZipArchive archive)
        {
            // Folder entries have an empty name.
            return archive.Entries.Where(e => !string.IsNullOrEmpty(e.Name));
        }

        /// <summary>
        /// Turns "\data\" or "data" into "data/"; null, empty or only slashes give null, which
        /// means no filter.
        /// </summary>
        private static string NormalizeFolder(string folder)
        {
            if (string.IsNullOrEmpty(folder))
            {
                return null;
            }

            var normalized = folder.Replace('\\', '/').Trim('/');
            return normalized.Length == 0 ? null : normalized + "/";
        }
    }
}
