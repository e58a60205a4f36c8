/*
 * Carries an export result as a stream, plus the file name and MIME type to deliver it under. All
 * three values come in through the constructor, and the private setters keep them fixed for code
 * outside the class.
 */
namespace VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport
{
    using System.IO;
    public class ExportFileProperties
    {
        private string fileName;
        public string FileName
        {
            get { return fileName; }
            private set { fileName = value; }
        }

        private Stream stream;
        public Stream Stream
        {
            get { return stream; }
            private set { stream = value; }
        }

        private string mimeType;
        public string MimeType
        {
            get { return mimeType; }
            private set { mimeType = value; }
        }

        public ExportFileProperties(Stream stream, string fileName, string mimeType)
        {
            this.Stream = stream;
            this.FileName = fileName;
            this.MimeType = mimeType;
        }
    }
}
