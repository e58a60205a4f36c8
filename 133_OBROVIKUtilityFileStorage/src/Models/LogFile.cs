namespace OBROVIK.Utility.FileStorage.Models
{
    /// <summary>
    /// A log file of the program: its file name and its content.
    /// </summary>
    public class LogFile
    {
        public string Name { get; set; }

        public Stream Stream { get; set; }
    }
}
