namespace OBROVIK.Utility.FileStorage.Models
{
    /// <summary>
    /// A stored file: its identifier, kind, user-facing name and (when retrieved) its content.
    /// </summary>
    public class FileEntry
    {
        public string UniqueFileId { get; set; }

        public FileType FileType { get; set; }

        public string FriendlyFileName { get; set; }

        public Stream FileStream { get; set; }
    }
}
