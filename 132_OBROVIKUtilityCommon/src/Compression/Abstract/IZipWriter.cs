namespace OBROVIK.Utility.Common.Compression.Abstract
{
    /// <summary>
    /// Writes entries into a zip archive; disposing it finishes the archive and leaves the output
    /// stream open.
    /// </summary>
    public interface IZipWriter : IDisposable
    {
        /// <summary>
        /// Adds an entry with the content of the stream (read from its current position).
        /// </summary>
        void Add(string entryName, Stream content);
    }
}
