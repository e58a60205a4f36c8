// Stand-in for the System.Net.FtpClient package (not served here): only what part 017's FtpAdaptor
// calls, done through .NET's own FtpWebRequest (binary, passive) against the host and port set.
using System.Net;

#pragma warning disable SYSLIB0014 // FtpWebRequest is the only FTP client in the framework.

namespace System.Net.FtpClient
{
    /// <summary>
    /// Transfer type of an upload; only binary is used.
    /// </summary>
    public enum FtpDataType
    {
        ASCII,
        Binary
    }

    /// <summary>
    /// An FTP client for one server: connect, check and create folders, write a file.
    /// </summary>
    public class FtpClient : IDisposable
    {
        public string Host { get; set; }

        public int Port { get; set; } = 21;

        public NetworkCredential Credentials { get; set; }

        /// <summary>
        /// Checks that the server answers and accepts the credentials (lists the root folder).
        /// </summary>
        public void Connect()
        {
            using (Request("/", WebRequestMethods.Ftp.ListDirectory).GetResponse())
            {
            }
        }

        public bool DirectoryExists(string path)
        {
            try
            {
                using (Request(Folder(path), WebRequestMethods.Ftp.ListDirectory).GetResponse())
                {
                    return true;
                }
            }
            catch (WebException)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the folder; with recursive, each missing parent first.
        /// </summary>
        public void CreateDirectory(string path, bool recursive)
        {
            string parent = Path.GetDirectoryName(path.TrimEnd('/', '\\'));
            if (recursive && !string.IsNullOrEmpty(parent) && !DirectoryExists(parent))
            {
                CreateDirectory(parent, true);
            }
            using (Request(Folder(path), WebRequestMethods.Ftp.MakeDirectory).GetResponse())
            {
            }
        }

        /// <summary>
        /// A stream that uploads to the file; the upload ends when the stream is closed.
        /// </summary>
        public Stream OpenWrite(string path, FtpDataType type)
        {
            FtpWebRequest request = Request(path, WebRequestMethods.Ftp.UploadFile);
            request.UseBinary = type == FtpDataType.Binary;
            return request.GetRequestStream();
        }

        public void Dispose()
        {
        }

        private FtpWebRequest Request(string path, string method)
        {
            var uri = new UriBuilder("ftp", Host ?? "localhost", Port, path.Replace('\\', '/')).Uri;
            var request = (FtpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            request.UsePassive = true;
            if (Credentials != null)
            {
                request.Credentials = Credentials;
            }
            return request;
        }

        private static string Folder(string path)
        {
            return path.Replace('\\', '/').TrimEnd('/') + "/";
        }
    }
}
