namespace OBROVIK.Utility.FileStorage.Models
{
    /// <summary>
    /// A file to be stored: its content, kind and the name shown to the user.
    /// </summary>
    public class FileDescriptor
    {
        public Stream FileStream { get; set; }

        public FileType FileType { get; set; }

        public string FriendlyFileName { get; set; }
    }
}
