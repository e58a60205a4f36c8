using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using System.Net;
using System.Threading.Tasks;

namespace NetGW.Worker.LocalAgentManagement.Service.Abstract
{
    /// <summary>
    /// Installs, upgrades and removes the local agent on hosts, over WMI.
    /// </summary>
    public interface ILocalAgentManagementWorkerService
    {
        /// <summary>
        /// Resolves an address and tests the WMI connection; gives the status, ip and host name.
        /// </summary>
        Task<(OperationStatusInfo status, IPAddress ip, string hostname)> ProcessAddressAsync(string address, Func<int, Task> intermediateProgressReport);

        OperationStatusInfo InstallOrUpgrade(int id, Action<int> intermediateProgressReport, out IPAddress ip, out string hostname);

        OperationStatusInfo Uninstall(int id, Action<int> intermediateProgressReport, out IPAddress ip, out string hostname);
    }
}
