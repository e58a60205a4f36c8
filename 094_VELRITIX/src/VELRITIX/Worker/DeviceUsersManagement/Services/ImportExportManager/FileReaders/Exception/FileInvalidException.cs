namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.Exception
{
    /// <summary>
    /// Thrown when an import file cannot be used.
    /// </summary>
    public class FileInvalidException : System.Exception
    {
        public FileInvalidException()
        {
        }

        public FileInvalidException(string msg) : base(msg)
        {
        }
    }
}
