/*
 * Bundles an export's content stream with its file name and MIME type. Only the constructor sets
 * them because the setters are private, and the class never disposes the stream.
 */
using System.IO;



using Microsoft.AspNetCore.Http;



namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.ImportExport

{
    public class ExportFileProperties

    {

        public ExportFileProperties(Stream stream, string fileName, string mimeType)
        {

            Stream = stream;

            FileName = fileName;

            MimeType = mimeType;

        }



        public string FileName { get; private set; }

        public Stream Stream { get; private set; }

        public string MimeType { get; private set; }

    }

}
