using OBROVIK.Utility.FileStorage.Models;

namespace OBROVIK.Utility.FileStorage
{
    /// <summary>
    /// Stores files under a unique identifier and gives them back by it.
    /// </summary>
    public interface IFileStorage
    {
        /// <summary>
        /// Stores the file under a new unique identifier.
        /// </summary>
        Task<StoreFileResult> StoreFile(FileDescriptor fileDescriptor);

        /// <summary>
        /// Opens the stored file; null when no file has the identifier.
        /// </summary>
        Task<FileEntry> RetrieveFile(string uniqueFileId);

        /// <summary>
        /// Full path of the stored file; null when no file has the identifier.
        /// </summary>
        Task<string> RetrieveFilePath(string uniqueFileId);

        /// <summary>
        /// Deletes the stored file; nothing happens when no file has the identifier.
        /// </summary>
        Task DeleteFile(string uniqueFileId);

        /// <summary>
        /// Lists the stored files of one kind (without opening them).
        /// </summary>
        Task<IEnumerable<FileEntry>> EnumerateFiles(FileType fileType);
    }
}
