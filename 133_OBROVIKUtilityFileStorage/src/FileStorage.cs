/*
 * Stores incoming streams as files under a root folder, one subfolder per file type, and keeps an
 * index folder holding one small file per identifier. Each index file contains the stored path
 * relative to the root. StoreFileAs checks the identifier, removes any earlier file of that
 * identifier, copies the stream and only then writes the index entry. Every lookup goes through
 * FindPath, which reads the index entry first and otherwise searches the type folders for names
 * beginning with "<id>_". A static lock, shared by all instances in the process, guards index
 * writes and deletions.
 */
using OBROVIK.Utility.FileStorage.Models;

namespace OBROVIK.Utility.FileStorage
{
    /// <summary>
    /// File storage on the local disk. A file is kept as "file_storage/&lt;FileType&gt;/&lt;id&gt;_&lt;friendly name&gt;"
    /// (the layout the firmware package list reads), and "file_storage/_index/&lt;id&gt;" records where
    /// the file of an identifier lies.
    /// </summary>
    public class FileStorage : IFileStorage
    {
        /// <summary>
        /// Folder of the stored files, relative to the working directory.
        /// </summary>
        public const string StorageFolder = "file_storage";

        private const string IndexFolder = "_index";

        /// <summary>
        /// Static, so every instance in the process serializes index writes and deletions through
        /// the same lock, whatever its root.
        /// </summary>
        private static readonly object IndexLock = new object();

        private readonly string rootPath;

        /// <summary>
        /// Resolves the storage folder against the current working directory once, at construction.
        /// </summary>
        public FileStorage()
            : this(Path.GetFullPath(StorageFolder))
        {
        }

        public FileStorage(string rootPath)
        {
            this.rootPath = rootPath;
        }

        /// <inheritdoc/>
        public Task<StoreFileResult> StoreFile(FileDescriptor fileDescriptor)
        {
            // The "N" format gives 32 hex digits with no hyphens or underscores, so lookups that
            // split a stored name at its first "_" recover the whole identifier.
            return StoreFileAs(fileDescriptor, Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// Stores the file under the given identifier, replacing a file stored under it before.
        /// </summary>
        public async Task<StoreFileResult> StoreFileAs(FileDescriptor fileDescriptor, string uniqueFileId)
        {
            if (fileDescriptor?.FileStream == null)
            {
                throw new ArgumentNullException(nameof(fileDescriptor));
            }

            CheckId(uniqueFileId);
            // Keeps only the last segment of the supplied name, so "a/b/pkg.bin" is stored as
            // "<id>_pkg.bin"; a null name gives the stored name "<id>_".
            var friendlyName = Path.GetFileName(fileDescriptor.FriendlyFileName ?? string.Empty);
            var folder = Path.Combine(rootPath, fileDescriptor.FileType.ToString());
            Directory.CreateDirectory(folder);

            // Runs before the copy, so a replacement with another file type or name leaves no
            // older file that FindPath could still return for the same identifier.
            await DeleteFile(uniqueFileId).ConfigureAwait(false);

            var storedName = $"{uniqueFileId}_{friendlyName}";
            var path = Path.Combine(folder, storedName);
            try
            {
                // FileMode.Create truncates a file already at this path, and FileShare.None keeps
                // other openers out until the copy ends.
                using (var target = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    await fileDescriptor.FileStream.CopyToAsync(target).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw new IOException("Unable to write the file using FileStorage.", ex);
            }

            // The index entry is written only after the copy succeeds, so a failed copy leaves no
            // entry; it holds the relative path, for example "<FileType>/<id>_pkg.bin".
            lock (IndexLock)
            {
                var indexFolder = Path.Combine(rootPath, IndexFolder);
                Directory.CreateDirectory(indexFolder);
                File.WriteAllText(Path.Combine(indexFolder, uniqueFileId), Path.Combine(fileDescriptor.FileType.ToString(), storedName));
            }

            return new StoreFileResult { UniqueFileIdentifier = uniqueFileId, FriendlyFileName = friendlyName };
        }

        /// <inheritdoc/>
        public Task<FileEntry> RetrieveFile(string uniqueFileId)
        {
            // Completes with null when the identifier is invalid or no file is found.
            var path = FindPath(uniqueFileId);
            if (path == null)
            {
                return Task.FromResult<FileEntry>(null);
            }

            var entry = ToEntry(path, uniqueFileId);
            // The stream is opened with FileShare.Read and handed to the caller, who must dispose
            // it; nothing here closes it.
            entry.FileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            return Task.FromResult(entry);
        }

        /// <inheritdoc/>
        public Task<string> RetrieveFilePath(string uniqueFileId)
        {
            return Task.FromResult(FindPath(uniqueFileId));
        }

        /// <inheritdoc/>
        public Task DeleteFile(string uniqueFileId)
        {
            // The path is resolved before taking the lock. An invalid identifier makes both
            // lookups null, so nothing is deleted and nothing throws; a missing data or index file
            // is skipped.
            var path = FindPath(uniqueFileId);
            lock (IndexLock)
            {
                if (path != null && File.Exists(path))
                {
                    File.Delete(path);
                }

                var indexFile = IndexPath(uniqueFileId);
                if (indexFile != null && File.Exists(indexFile))
                {
                    File.Delete(indexFile);
                }
            }

            return Task.CompletedTask;
        }

        /// <inheritdoc/>
        public Task<IEnumerable<FileEntry>> EnumerateFiles(FileType fileType)
        {
            var folder = Path.Combine(rootPath, fileType.ToString());
            if (!Directory.Exists(folder))
            {
                return Task.FromResult(Enumerable.Empty<FileEntry>());
            }

            // Inverts the index to full path -> identifier, comparing case-insensitively, so
            // indexed files get their recorded identifier even when it contains "_".
            var byPath = ReadIndex().ToDictionary(x => x.Value, x => x.Key, StringComparer.OrdinalIgnoreCase);
            var entries = new List<FileEntry>();
            foreach (var path in Directory.GetFiles(folder))
            {
                var name = Path.GetFileName(path);
                if (!byPath.TryGetValue(Path.GetFullPath(path), out var id))
                {
                    // Unindexed files fall back to the text before the first "_": "x_y_z.bin" gets
                    // identifier "x". A name with no "_", or one starting with "_", is left out.
                    var separator = name.IndexOf('_');
                    if (separator <= 0)
                    {
                        continue;
                    }

                    id = name.Substring(0, separator);
                }

                entries.Add(ToEntry(path, id));
            }

            return Task.FromResult<IEnumerable<FileEntry>>(entries);
        }

        /// <summary>
        /// Takes the type from the parent folder name; if that does not parse, the out value stays
        /// at the enum default. The friendly name drops the "&lt;id&gt;_" prefix, so "a1_pkg.bin"
        /// with id "a1" gives "pkg.bin"; a name without that prefix is kept whole.
        /// </summary>
        private FileEntry ToEntry(string path, string uniqueFileId)
        {
            var name = Path.GetFileName(path);
            var folder = Path.GetFileName(Path.GetDirectoryName(path));
            Enum.TryParse(folder, out FileType fileType);
            return new FileEntry
            {
                UniqueFileId = uniqueFileId,
                FileType = fileType,
                FriendlyFileName = name.StartsWith(uniqueFileId + "_", StringComparison.Ordinal) ? name.Substring(uniqueFileId.Length + 1) : name,
            };
        }

        private string FindPath(string uniqueFileId)
        {
            if (!IsValidId(uniqueFileId))
            {
                return null;
            }

            var indexFile = IndexPath(uniqueFileId);
            if (File.Exists(indexFile))
            {
                // Trims the stored text and resolves it under the root. The result is used only if
                // it starts with the root path and the file exists; otherwise the search below
                // runs.
                var path = Path.GetFullPath(Path.Combine(rootPath, File.ReadAllText(indexFile).Trim()));
                if (path.StartsWith(rootPath, StringComparison.Ordinal) && File.Exists(path))
                {
                    return path;
                }
            }

            // Files stored without an index entry: the identifier is the part before the "_".
            if (!Directory.Exists(rootPath))
            {
                return null;
            }

            // Paths claimed by any index entry are excluded, so for identifier "a" the file
            // "a_b_x.bin" recorded under "a_b" is skipped; among the remaining matches, the
            // shortest full path wins.
            var indexed = new HashSet<string>(ReadIndex().Values, StringComparer.OrdinalIgnoreCase);
            return Directory.GetDirectories(rootPath)
                .Where(d => !string.Equals(Path.GetFileName(d), IndexFolder, StringComparison.Ordinal))
                .SelectMany(d => Directory.GetFiles(d, uniqueFileId + "_*"))
                .Select(Path.GetFullPath)
                .Where(p => !indexed.Contains(p))
                .OrderBy(p => p.Length)
                .FirstOrDefault();
        }

        private Dictionary<string, string> ReadIndex()
        {
            var result = new Dictionary<string, string>();
            var indexFolder = Path.Combine(rootPath, IndexFolder);
            if (!Directory.Exists(indexFolder))
            {
                return result;
            }

            foreach (var file in Directory.GetFiles(indexFolder))
            {
                try
                {
                    // Keys are the index file names, that is the identifiers; values are full
                    // paths, normalized like the paths they are compared with.
                    result[Path.GetFileName(file)] = Path.GetFullPath(Path.Combine(rootPath, File.ReadAllText(file).Trim()));
                }
                catch (IOException)
                {
                    // Removed meanwhile.
                }
            }

            return result;
        }

        private string IndexPath(string uniqueFileId)
        {
            // Returns null for an invalid identifier, so no index path is built from it.
            return IsValidId(uniqueFileId) ? Path.Combine(rootPath, IndexFolder, uniqueFileId) : null;
        }

        /// <summary>
        /// Rejects null and blank identifiers, characters invalid in a file name, any "..", path
        /// separators, and the wildcards that would change the "&lt;id&gt;_*" search pattern.
        /// </summary>
        private static bool IsValidId(string uniqueFileId)
        {
            return !string.IsNullOrWhiteSpace(uniqueFileId)
                && uniqueFileId.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && !uniqueFileId.Contains("..", StringComparison.Ordinal)
                && uniqueFileId.IndexOfAny(new[] { '/', '\\', '*', '?' }) < 0;
        }

        /// <summary>
        /// Used only by StoreFileAs; the lookups treat an invalid identifier as not found instead
        /// of throwing.
        /// </summary>
        private static void CheckId(string uniqueFileId)
        {
            if (!IsValidId(uniqueFileId))
            {
                throw new ArgumentException("Invalid file identifier.", nameof(uniqueFileId));
            }
        }
    }
}
