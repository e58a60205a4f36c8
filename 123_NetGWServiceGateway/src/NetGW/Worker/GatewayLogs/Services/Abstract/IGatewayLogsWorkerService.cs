using System.Globalization;
using System.IO;

namespace NetGW.Worker.GatewayLogs.Services.Abstract
{
    /// <summary>
    /// Gateway logs worker: packs the agent's log files for posting.
    /// </summary>
    public interface IGatewayLogsWorkerService
    {
        /// <summary>
        /// Returns a zip of the agent's log files, rewound to its start; texts in the given culture.
        /// </summary>
        MemoryStream GetAgentLogZipStream(CultureInfo culture);
    }
}
