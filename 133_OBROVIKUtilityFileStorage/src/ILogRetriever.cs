using OBROVIK.Utility.FileStorage.Models;

namespace OBROVIK.Utility.FileStorage
{
    /// <summary>
    /// Gives the log files this instance of the program has written.
    /// </summary>
    public interface ILogRetriever
    {
        /// <summary>
        /// The newest log files first: the last <paramref name="lastNLogs"/> files, or all of them
        /// when it is null.
        /// </summary>
        IEnumerable<LogFile> GetLogs(int? lastNLogs);
    }
}
