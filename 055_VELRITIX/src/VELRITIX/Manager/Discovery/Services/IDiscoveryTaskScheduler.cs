/*
 * Declares the contract for queuing a one-off discovery task over given targets and returning the
 * task manager's integer result.
 */
using VELRITIX.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.TaskManager;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELRITIX.Manager.Discovery.Services
{
    internal interface IDiscoveryTaskScheduler
    {
        Task<int> ScheduleImmediateDiscoveryTask(DiscoveryDetails discoveryDetails,
            List<OperationTarget> discoveryTargets, string createdBy = null);
    }
}
