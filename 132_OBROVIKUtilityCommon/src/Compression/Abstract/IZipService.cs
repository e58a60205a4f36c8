namespace OBROVIK.Utility.Common.Compression.Abstract
{
    /// <summary>
    /// Reads and writes zip archives.
    /// </summary>
    public interface IZipService
    {
        /// <summary>
        /// Starts a zip archive written into the output stream.
        /// </summary>
        IZipWriter CreateZipWriter(Stream output);

        /// <summary>
        /// Extracts the file entries into memory, keyed by entry name. Only entries with the
        /// extension (such as ".xml") and inside the folder are taken when these are given.
        /// </summary>
        Dictionary<string, MemoryStream> Extract(Stream zip, string extension = null, string folder = null);

        /// <summary>
        /// Extracts the archive into the target folder; with a sub folder only the entries below
        /// it, written relative to it.
        /// </summary>
        void ExtractToFileSystem(Stream zip, string targetFolder, string subFolder = null);

        /// <summary>
        /// Names (with paths) of the file entries of the archive.
        /// </summary>
        IEnumerable<string> GetFileNames(Stream zip);
    }
}
